namespace GladiatorGame.Manager
{
    /// <summary>
    /// Menu ids that MainManager.MenuHandler takes
    /// </summary>
    public enum e_MENU_TYPE
    {
        // MenuHandler case 5, "Training"
        TRAINING_MENU = 5,
        // MenuHandler case 6, "Reward video"
        REWARD_VIDEO_MENU = 6,
        // MenuHandler case 7, "Reward info"
        REWARD_INFO_MENU = 7
    }
}
