using GladiatorGame.Manager;
using GladiatorGame.UI;
using UnityEngine;

namespace GladiatorGame.Equipment
{
    /// <summary>
    /// There are twelve sets, Set01 to Set12, with values 0 to 11 in declaration order.
    /// </summary>
    public enum e_ARMORTIER
    {
        Set01,
        Set02,
        Set03,
        Set04,
        Set05,
        Set06,
        Set07,
        Set08,
        Set09,
        Set10,
        Set11,
        Set12
    }

    /// <summary>
    /// Kind of armor piece
    /// </summary>
    public enum e_ARMORTYPE
    {
        ARMOR,
        HELMET,
        SHIELD
    }
}
