namespace GladiatorGame.Manager
{
    /// <summary>
    /// Kind of combat being fought
    /// </summary>
    public enum e_COMBATTYPES
    {
        NORMAL,
        FREEFORALL,
        TOURNAMENT,
        CHAMPION,
        BLACKSMITHCHALLENGE,
        TUTORIAL
    }
}
