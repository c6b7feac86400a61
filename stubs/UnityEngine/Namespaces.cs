// Stand-ins for UnityEngine.SceneManagement, UnityEngine.Events and UnityEngine.EventSystems. The game
// only imports them (`using`) and calls nothing in them: each holds one empty type so the namespace
// exists.
namespace UnityEngine.SceneManagement
{
    /// <summary>Scene loading (unused: the game only imports the namespace).</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Events
{
    /// <summary>A persistent event (unused: the game only imports the namespace).</summary>
    public class UnityEvent
    {
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The UI event system (unused: the game only imports the namespace).</summary>
    public class EventSystem : Behaviour
    {
    }
}
