/*
 * Lists the kinds of special attack, one value per attack; the declaration order fixes each
 * value's underlying integer, starting at zero.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using UnityEngine;
using GladiatorGame.Others;
using GladiatorGame.UI;
using GladiatorGame.Pooling;

namespace GladiatorGame.AI
{
    /// <summary>
    /// Specify the type of special attack
    /// </summary>
    public enum e_SPECIALATTACK
    {
        BOOMERANG,
        DARTS,
        ENERGYSLASH,
        HOOK,
        PLASMAORB,
        PLAGUE,
        GROUNDSLAM,
        RAPIDATTACKS
    }
}
