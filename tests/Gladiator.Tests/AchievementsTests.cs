/*
 * Checks the achievement popups, pages and save file by booting the game through GameBoot and
 * calling AchievementsManager directly. Time passes only through Host.RunFor, in frames of 0.02
 * seconds, so popup durations are checked against frame counts. SavedStatus reads an achievement's
 * status straight from achievements.dat, and the last test reboots from GameBoot.DataPath to see
 * that status read back.
 */
using GladiatorGame.Manager;
using StandIn;
using System.IO;
using System.Text.Json.Nodes;
using Xunit;

namespace Gladiator.Tests
{
    public class AchievementsTests
    {
        [Fact]
        public void UnlockingAnAchievementShowsItsPopupForThreeSecondsAndSavesIt()
        {
            ObjectList l_list = GameBoot.Boot();
            // The real scene holds the popup hidden.
            l_list.AchievementPopup.gameObject.SetActive(false);

            l_list.AchievementsManager.UnlockAchievement(37);

            Assert.True(l_list.AchievementPopup.gameObject.activeSelf);
            Assert.Equal("Where it all started!", l_list.AchievementUnlockedNameText.text);
            Assert.Equal(1, SavedStatus(37));
            // 2.9 s is 145 frames, and the popup must still show; 0.12 s more makes 3.02 s, just
            // past the three-second display, so it must be gone.
            Host.RunFor(2.9f);
            Assert.True(l_list.AchievementPopup.gameObject.activeSelf);
            Host.RunFor(0.12f);
            Assert.False(l_list.AchievementPopup.gameObject.activeSelf);
        }

        [Fact]
        public void UnlocksQueueTheirPopupsOneAfterAnotherAndEachUnlocksOnce()
        {
            // The saved values are set before boot; of the five unlock calls below, the repeated
            // 37 must not bring a second popup.
            ObjectList l_list = GameBoot.BootSaved(("m_currentLevel", 2), ("m_firstTournamentWins", 1), ("m_statsPointsAvailable", 3));
            l_list.AchievementPopup.gameObject.SetActive(false);

            l_list.AchievementsManager.UnlockAchievement(37);
            l_list.AchievementsManager.UnlockAchievement(25);
            l_list.AchievementsManager.UnlockAchievement(38);
            l_list.AchievementsManager.UnlockAchievement(37);
            l_list.AchievementsManager.UnlockAchievement(5);

            // Right after the calls, 38 still reads 0 in the file and the popup shows the first
            // unlock.
            Assert.Equal(0, SavedStatus(38));
            Assert.Equal("Where it all started!", l_list.AchievementUnlockedNameText.text);
            // At 3.5 s the first popup is hidden; by 4.5 s the next queued one shows, a third four
            // seconds later, and at 12.5 s the queue has ended with the popup hidden.
            Host.RunFor(3.5f);
            Assert.False(l_list.AchievementPopup.gameObject.activeSelf);
            Host.RunFor(1f);
            Assert.True(l_list.AchievementPopup.gameObject.activeSelf);
            Assert.Equal("That was quick!", l_list.AchievementUnlockedNameText.text);
            Host.RunFor(4f);
            Assert.Equal("A new Champion was born!", l_list.AchievementUnlockedNameText.text);
            Host.RunFor(4f);
            Assert.False(l_list.AchievementPopup.gameObject.activeSelf);

            // The queue has run out: the next unlock starts the popups again.
            l_list.AchievementsManager.UnlockAchievement(30);
            Assert.True(l_list.AchievementPopup.gameObject.activeSelf);
            Assert.Equal("Practice makes perfect!", l_list.AchievementUnlockedNameText.text);
        }

        [Fact]
        public void ThePagesShowEightAchievementsEachWithinFivePages()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.AchievementPanel.gameObject.SetActive(false);
            l_list.AchievementsManager.AchievementMenu();
            Assert.True(l_list.AchievementPanel.gameObject.activeSelf);
            Assert.Equal("Learning the basics!", l_list.AchievementNamesText[0].text);
            Assert.False(l_list.PreviousAchievementPage.interactable);
            Assert.True(l_list.NextAchievementPage.interactable);

            // Five Next calls end on the last page, where Next is disabled and Previous enabled.
            for (int i = 0; i < 5; i++)
            {
                l_list.AchievementsManager.NextAchievementPanel();
            }
            Assert.Equal("Better technique!", l_list.AchievementNamesText[0].text);
            Assert.Equal("Finally made it!", l_list.AchievementNamesText[7].text);
            Assert.Equal("Travel to Royal Capital for the first time.", l_list.AchievementDescriptionsText[7].text);
            Assert.True(l_list.PreviousAchievementPage.interactable);
            Assert.False(l_list.NextAchievementPage.interactable);

            // One Previous call leaves the last page and enables Next again.
            l_list.AchievementsManager.PreviousAchievementPanel();
            Assert.Equal("This is going to be fun!", l_list.AchievementNamesText[0].text);
            Assert.True(l_list.NextAchievementPage.interactable);

            // AchievementMenu toggles the panel; opening it again starts back on the first page.
            l_list.AchievementsManager.AchievementMenu();
            Assert.False(l_list.AchievementPanel.gameObject.activeSelf);
            l_list.AchievementsManager.AchievementMenu();
            Assert.Equal("Learning the basics!", l_list.AchievementNamesText[0].text);
        }

        [Fact]
        public void TheNextBootReadsTheUnlockedAchievementsBack()
        {
            GameBoot.Boot();
            ObjectList.Instance.AchievementsManager.UnlockAchievement(37);

            // This boot reads the file the first boot wrote, so 37 already counts as unlocked and
            // a new unlock call shows no popup.
            ObjectList l_list = GameBoot.Boot(GameBoot.DataPath);
            l_list.AchievementPopup.gameObject.SetActive(false);
            l_list.AchievementsManager.UnlockAchievement(37);

            Assert.False(l_list.AchievementPopup.gameObject.activeSelf);
        }

        /// <summary>
        /// The status of achievement p_id in achievements.dat.
        /// </summary>
        private static int SavedStatus(int p_id)
        {
            // The file is JSON with an m_achievementsStatus array indexed by achievement id; the
            // int cast needs a numeric entry at p_id.
            return (int)JsonNode.Parse(File.ReadAllText(GameBoot.DataPath + "/achievements.dat"))["m_achievementsStatus"][p_id];
        }
    }
}
