namespace GladiatorGame.Manager
{
    /// <summary>
    /// Classes the hero can play
    /// </summary>
    public enum e_HEROCLASS
    {
        /// <summary>
        /// GLADIATOR is 0, so it is the value of an unset field.
        /// </summary>
        GLADIATOR,
        SPARTAN
    }
}
