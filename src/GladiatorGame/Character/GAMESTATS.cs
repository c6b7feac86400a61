namespace GladiatorGame.Character
{
    /// <summary>
    /// Stat ids that TrainingMenu.TrainStat sends to AugmentStat
    /// </summary>
    public enum GAMESTATS
    {
        /// <summary>
        /// Values 0 to 3 follow declaration order, the order of AugmentStat's switch and of
        /// TrainingMenu's PlayerStatsText.
        /// </summary>
        VITALITY,
        ENDURANCE,
        STRENGTH,
        AGILITY
    }
}
