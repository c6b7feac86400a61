namespace GladiatorGame.Equipment
{
    /// <summary>
    /// Child indices on the fighter and the spear, and the spear's index in
    /// EquipmentManager.EquipmentPos
    /// </summary>
    public enum BODYPARTS
    {
        // Same rig as the enemies: WavesMobPooler puts helmets at child path 0/0/1, armors at 0/1
        FULLBODY = 0,
        // Under FULLBODY: the second 0 of the helmet path 0/0/1
        MAJOR = 0,
        // Under MAJOR: the 1 of the helmet path 0/0/1
        HELMETPLACEMENT = 1,
        // Under FULLBODY: the 1 of the armor path 0/1
        BACKPLACEMENT = 1,
        // ObjectList finds FeetParticleEvents on player child 3, BaseGladiator its feet Animator
        FEET = 3,
        // BaseGladiator and MainManager reach ClosestEnemyDetector as Character child 13
        AUTOTARGET = 13,
        // Children of the spear: no other code reads them, so the order is chosen here
        TRAIL = 0,
        ARROWCONTAINER = 1,
        // The weapon's gear slot (0 armor, 1 helmet, 2 shield, 3 weapon), as in Weapon's slot 3
        LEFTSPEARPLACEMENT = 3
    }
}
