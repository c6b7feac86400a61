using GladiatorGame.AI;
using GladiatorGame.Manager;
using GladiatorGame.Pooling;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GladiatorGame.Equipment
{
    /// <summary>
    /// Enum of the differents tier available in the game, can be changed to suit your game design
    /// </summary>
    public enum e_WEAPONTIER
    {
        /// <summary>
        /// There are twelve tiers and values start at 0, so tier N holds the value N minus 1.
        /// </summary>
        TIER1,
        TIER2,
        TIER3,
        TIER4,
        TIER5,
        TIER6,
        TIER7,
        TIER8,
        TIER9,
        TIER10,
        TIER11,
        TIER12
    }
}
