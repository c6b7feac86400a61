namespace GladiatorGame.Character
{
    /// <summary>
    /// Flag values stored in the attack array
    /// </summary>
    public enum BOOLEAN
    {
        // BaseGladiator.TakingDamage reads a critical hit as slot 6 == 1
        TRUE = 1
    }
}
