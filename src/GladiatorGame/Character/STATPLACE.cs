namespace GladiatorGame.Character
{
    /// <summary>
    /// Places of the stats in the array that UpdateCharacterStats receives on load
    /// </summary>
    public enum STATPLACE
    {
        /// <summary>
        /// Values 0 to 15 follow declaration order, the order in which UpdateCharacterStats reads
        /// them. The talents keep the order of TRAININGTALENTS.
        /// </summary>
        VITALITY,
        ENDURANCE,
        STRENGTH,
        AGILITY,
        CRITICALCHANCE,
        LIFESTEAL,
        STABBONUSDAMAGE,
        SLASHTHROWBONUSDAMAGE,
        DODGECHANCE,
        THORNDAMAGE,
        ARMORBONUSDAMAGE,
        HALFLIFEBONUSDAMAGE,
        TALENTPOINTSSPENT,
        STABUPGRADE,
        SLASHTHROWUPGRADE,
        SPECIALATTACKUPGRADE
    }
}
