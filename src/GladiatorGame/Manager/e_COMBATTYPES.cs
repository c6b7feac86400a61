using GladiatorGame.AI;
using GladiatorGame.Equipment;
using GladiatorGame.Pooling;
using GladiatorGame.UI;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GladiatorGame.Manager
{
    using UnityEngine.UI;

    /// <summary>
    /// Represent the language choices for the game
    /// </summary>
    public enum e_Languages
    {
        /// <summary>
        /// ENGLISH must stay 0. WorldMapMenu compares CurrentLanguage with 0 and treats any other
        /// value as French.
        /// </summary>
        ENGLISH,
        FRENCH
    }

    /// <summary>
    /// Kind of combat being fought
    /// </summary>
    public enum e_COMBATTYPES
    {
        NORMAL,
        FREEFORALL,
        TOURNAMENT,
        CHAMPION,
        BLACKSMITHCHALLENGE,
        TUTORIAL
    }

    /// <summary>
    /// Kind of spawn point
    /// </summary>
    public enum e_SPAWNTYPE
    {
        PLAYER,
        MOB
    }
}
