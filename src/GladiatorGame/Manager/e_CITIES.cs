using GladiatorGame.Equipment;
using UnityEngine;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// All the related city lists
    /// </summary>

    public enum e_CITIES
    {
        /// <summary>
        /// WorldMapMenu casts these to int and matches them against city IDs 0 to 2.
        /// </summary>
        CITY1,
        CITY2,
        CITY3
    }
}
