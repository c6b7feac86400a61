namespace GladiatorGame.Character
{
    /// <summary>
    /// Kinds of attack, stored in the ATTACKINFO.ATTACKTYPE slot
    /// </summary>
    public enum ATTACKTYPE
    {
        // Attack case 0 plays the slash, and Weapon gives type 0 the slash sound
        SLASH = 0,
        // Attack case 1 is the Gladiator's stab (PokeAttack, stab bonus)
        STAB = 1,
        // The champions' special hits put 3 in slot 1 (2 is bleeding and thorns, BaseGladiator)
        THROW = 3
    }
}
