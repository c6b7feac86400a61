using GladiatorGame.Manager;
using System;
using UnityEngine;

namespace GladiatorGame.Equipment
{
    /// <summary>
    /// Enum for secondary attributes
    /// </summary>
    public enum e_SECONDARYSTATS
    {
        /// <summary>
        /// Values 0 to 3 follow declaration order, and VITALITY is the default.
        /// </summary>
        VITALITY,
        ENDURANCE,
        STRENGTH,
        AGILITY
    }
}
