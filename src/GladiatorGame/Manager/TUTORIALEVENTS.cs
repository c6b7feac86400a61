namespace GladiatorGame.Manager
{
    /// <summary>
    /// Ids of the tutorial panels that TutorialManager.CombatInfoPanel shows
    /// </summary>
    public enum TUTORIALEVENTS
    {
        // CombatInfoPanel case 4 shows the revive hint, spends a revive and restores health
        HISTORYCLOSE = 4
    }
}
