using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Equipment
{
    /// <summary>
    /// List of weapon subtype available for the spawn
    /// </summary>
    public enum e_WEAPONSUBTYPE
    {
        /// <summary>
        /// SWORD is 0, so it is the value of an unset subtype.
        /// </summary>
        SWORD,
        BLUNT,
        SPEAR
    }
}
