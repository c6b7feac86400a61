namespace GladiatorGame.Character
{
    /// <summary>
    /// Ids the combat buttons pass to ActionsButtons
    /// </summary>
    public enum ACTIONBUTTONS
    {
        /// <summary>
        /// Values 0 to 2 follow declaration order, the order of ActionsButtons' switch.
        /// </summary>
        ATTACK1,
        ATTACK2,
        SPECIALATTACK
    }
}
