using GladiatorGame.Character;

namespace GladiatorGame.AI
{
    /// <summary>
    /// Effects a boss hit carries in the ATTACKINFO.ATTACKTYPE slot
    /// </summary>
    public enum e_DAMAGEEFFECT
    {
        // Character.TakingDamage locks the player's movement when that slot is ATTACKTYPE.THROW
        STUN = (int)ATTACKTYPE.THROW
    }
}
