namespace GladiatorGame.Manager
{
    /// <summary>
    /// Purchase kinds for MainManager.GoldSpent. They are int constants, not an enum, because
    /// ShopManager passes them to GoldSpent(int) without a cast.
    /// </summary>
    public static class GoldAction
    {
        /// <summary>
        /// GoldSpent case 1, "Buy equipment": takes the PurchaseCost.
        /// </summary>
        public const int SHOP = 1;

        /// <summary>
        /// GoldSpent case 4 takes PurchaseCost * 0.125, the cost TryUpgradingItem checks.
        /// </summary>
        public const int BLACKSMITH_QUALITY = 4;
    }
}
