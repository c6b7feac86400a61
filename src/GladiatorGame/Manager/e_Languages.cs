namespace GladiatorGame.Manager
{
    /// <summary>
    /// Represent the language choices for the game
    /// </summary>
    public enum e_Languages
    {
        /// <summary>
        /// ENGLISH must stay 0. WorldMapMenu compares CurrentLanguage with 0 and treats any other
        /// value as French.
        /// </summary>
        ENGLISH,
        FRENCH
    }
}
