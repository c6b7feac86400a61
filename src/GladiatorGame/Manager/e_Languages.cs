namespace GladiatorGame.Manager
{
    /// <summary>
    /// Represent the language choices for the game
    /// </summary>
    public enum e_Languages
    {
        /// <summary>
        /// WorldMapMenu treats any value other than ENGLISH as French.
        /// </summary>
        ENGLISH,
        FRENCH
    }
}
