// Stand-in for GraphicsUtils of Unity's Post Processing Stack v1 (UnityEngine.PostProcessing), which
// src/UnityEngine/PostProcessing/MaterialFactory.cs calls. The rest of that namespace is in src/.
namespace UnityEngine.PostProcessing
{
    /// <summary>Graphics helpers of the post-processing effects.</summary>
    public static class GraphicsUtils
    {
        /// <summary>Destroys p_obj (as Object.Destroy: at the end of the frame).</summary>
        public static void Destroy(Object p_obj) => Object.Destroy(p_obj);
    }
}
