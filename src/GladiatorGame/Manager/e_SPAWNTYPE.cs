namespace GladiatorGame.Manager
{
    /// <summary>
    /// Kind of spawn point
    /// </summary>
    public enum e_SPAWNTYPE
    {
        PLAYER,
        MOB
    }
}
