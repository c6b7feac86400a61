namespace GladiatorGame.Manager
{
    /// <summary>
    /// Achievement ids that Character passes to AchievementsManager.UnlockAchievement
    /// </summary>
    public enum ACHIEVEMENTS
    {
        // 30 is "Train your first stat." in AchievementsManager's list
        STATTRAINING = 30,
        // 31 is "Spent your first talent point.", tested on TalentPointsSpent
        TALENTTRAINING = 31,
        // 32 is "Upgrade one of your attack.", tested on the slash/throw or stab upgrade
        UPGRADE = 32,
        // 33 is "Upgrade your special attack.", tested on SpecialAttackUpgrade
        SPECIALATTACK = 33,
        // 34 is "Have all your abilities upgraded.", tested on the three upgrades
        ALLUPGRADES = 34
    }
}
