namespace GladiatorGame.Character
{
    /// <summary>
    /// Side a hit comes from, stored in the ATTACKINFO.IMPACTSIDE slot
    /// </summary>
    public enum IMPACTSIDE
    {
        /// <summary>
        /// Values 0 to 3 follow declaration order. In BaseGladiator.TakingDamage 0 and 1 play
        /// HitFromLeft, 2 HitFromRight and 3 HitFromBack, as LEFT, RIGHT, TOP and BACK do in
        /// Character.TakingDamage.
        /// </summary>
        LEFT,
        RIGHT,
        TOP,
        // A ground pound (3) goes around the block in BaseGladiator, as BACK does here
        BACK
    }
}
