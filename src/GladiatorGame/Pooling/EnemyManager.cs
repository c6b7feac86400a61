using UnityEngine;

namespace GladiatorGame.Pooling
{
    /// <summary>
    /// Contains all the champion types
    /// </summary>
    public enum e_SEMICHAMPIONTYPE
    {
        /// <summary>
        /// The names match the first six e_SPECIALATTACK members, in the same order.
        /// </summary>
        BOOMERANGCHAMPION,
        DARTSCHAMPION,
        ENERGYSLASHCHAMPION,
        HOOKCHAMPION,
        PLASMACHAMPION,
        PLAGUECHAMPION
    }

    /// <summary>
    /// Tier of an enemy
    /// </summary>
    public enum e_ENEMYTIER
    {
        /// <summary>
        /// Tiers rise from TRASH at 0 to CHAMPION at 3, in declaration order.
        /// </summary>
        TRASH,
        ELITE,
        SEMICHAMPION,
        CHAMPION
    }

    /// <summary>
    /// Contains all the elite types
    /// </summary>
    public enum e_ELITETYPE
    {
        GLADIATOR
    }

    /// <summary>
    /// Contains all the trash enemy types
    /// </summary>
    public enum e_TRASHTYPE
    {
        BASICENEMY
    }
}
