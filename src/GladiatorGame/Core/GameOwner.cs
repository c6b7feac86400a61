using GladiatorGame.Manager;
using UnityEngine;

namespace GladiatorGame.Core
{
    /// <summary>
    /// The owning code that sits beside ObjectList on the scene's root object. It starts the
    /// registry and every manager's entry point in order, and drives the character's fixed step.
    /// </summary>
    public class GameOwner : MonoBehaviour
    {
        /// <summary>
        /// ObjectList.Initialize runs first, since every entry point reads the registry. The
        /// character is started before the menus that show its stats, and MainManager._Start
        /// runs last, as it loads the save or opens character creation.
        /// </summary>
        private void Start()
        {
            ObjectList.Instance.Initialize();
            ObjectList.Instance.Character._StartCharacter();
            ObjectList.Instance.ShopManager._StartShopManager();
            ObjectList.Instance.AchievementsManager._StartAchievementsManager();
            ObjectList.Instance.TrainingMenu._StartTrainingMenu();
            ObjectList.Instance.AlchimistMenu._StartAlchimistMenu();
            ObjectList.Instance.MainManager._Start();
        }

        /// <summary>
        /// Character._FixedUpdate is called here rather than by Unity.
        /// </summary>
        private void FixedUpdate()
        {
            ObjectList.Instance.Character._FixedUpdate();
        }
    }
}
