namespace GladiatorGame.Character
{
    /// <summary>
    /// Talent ids sent by TrainingMenu.AugmentTalent to UpgradeTalent
    /// </summary>
    public enum TRAININGTALENTS
    {
        /// <summary>
        /// Values 0 to 10 follow declaration order, the order of UpgradeTalent's switch.
        /// TrainingMenu treats ids 0 to 7 as talents and 8 and above as the attack upgrades.
        /// </summary>
        CRITICALCHANCE,
        LIFESTEAL,
        STABBONUSDAMAGE,
        SLASHTHROWBONUSDAMAGE,
        DODGECHANCE,
        THORNDAMAGE,
        ARMORBONUSDAMAGE,
        HALFLIFEBONUSDAMAGE,
        STABUPGRADE,
        SLASHTHROWUPGRADE,
        SPECIALATTACKUPGRADE
    }
}
