namespace GladiatorGame.Manager
{
    /// <summary>
    /// Results that CombatManager sends to MainManager.CombatOver
    /// </summary>
    public enum e_COMBATRESULT
    {
        /// <summary>
        /// LOST is 0 and WON is 1, as CombatOver reads them (0 = loss, 1 = win).
        /// </summary>
        LOST,
        WON
    }
}
