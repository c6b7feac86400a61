namespace GladiatorGame.Character
{
    /// <summary>
    /// Slots of the seven-int attack array passed to DamageForNextAttack, TakingDamage and
    /// ReceivingDamage
    /// </summary>
    public enum ATTACKINFO
    {
        /// <summary>
        /// Values 0 to 6 follow declaration order, the layout BaseGladiator.Attack fills by index.
        /// </summary>
        DAMAGE,
        // [1] attack type: Weapon.DamageForNextAttack picks the sound from it
        ATTACKTYPE,
        // [2] attacker id, -1 for the player (BaseGladiator.TakingDamage)
        POTIONTYPE,
        // [3] hit direction, set by Weapon.OnTriggerEnter from the hit zone
        IMPACTSIDE,
        // [4] strength, the damage bonus read by Weapon.DamageForNextAttack
        IMPACTFORCE,
        // [5] targets hit, counted by Weapon.OnTriggerEnter: 2 halves the damage, above 2 quarters it
        BODYPARTHIT,
        // [6] critical flag, 1 doubles the damage (BaseGladiator.TakingDamage)
        CRITICALATTACK
    }
}
