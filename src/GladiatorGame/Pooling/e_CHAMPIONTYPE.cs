using GladiatorGame.Manager;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GladiatorGame.Pooling
{
    /// <summary>
    /// Enum for the different champion types in the poolmanager
    /// </summary>
    public enum e_CHAMPIONTYPE
    {
        /// <summary>
        /// GROUNDSLAMCHAMPION is 0 and GROUNDSPIKECHAMPION is 1.
        /// </summary>
        GROUNDSLAMCHAMPION, //Champion Type
        GROUNDSPIKECHAMPION
    }
}
