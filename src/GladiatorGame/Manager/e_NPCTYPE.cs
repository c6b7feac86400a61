using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// List of the different NPC type
    /// </summary>
    public enum e_NPCTYPE
    {
        /// <summary>
        /// Values follow declaration order, and ALCHIMIST is the default.
        /// </summary>
        ALCHIMIST,
        BLACKSMITH,
        TRAVELER,
        TRAINER,
        SOLDIER,
        WEIRDGUY,
        BESTIARYQUEST
    }
}
