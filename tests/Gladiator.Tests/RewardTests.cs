/*
 * Checks the reward video, the reward chest and the tournament prizes handled by RewardManager and
 * MainManager. Each test boots with GameBoot.BootSaved, whose name and value pairs set saved
 * fields such as gold, combats won, tournament wins and city before the game loads. The chest is
 * used in steps: watch the video, which finishes one frame later, open the chest menu, press its
 * button once to open the chest and again to claim. OpenChest does all but the claim, with a fixed
 * random seed. TournamentEpicReward is reached by name through SendMessage.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using StandIn;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class RewardTests
    {
        [Fact]
        public void TheRewardVideoPlaysOnceAndThenAllowsAClaim()
        {
            ObjectList l_list = GameBoot.BootSaved();
            // The real scene holds the reward video menu closed.
            l_list.RewardVideoMenuImage.gameObject.SetActive(false);
            // The menu was closed, so this call opens it with the offer text and with child 3
            // hidden.
            l_list.RewardManager.RewardVideoMenu();
            Assert.Equal("Hey Gladiator! If you watch this short video, I will give you a Lootbox as a reward!", l_list.WeirdGuyText.text);
            Assert.False(l_list.RewardVideoMenuImage.transform.GetChild(3).gameObject.activeSelf);

            // Right after the call the reward is marked claimed but the video is not yet marked
            // watched. One frame later the two flags swap, which lets the chest open.
            l_list.MainManager.WatchRewardAdVideo();
            Assert.False(l_list.MainManager.HasAlreadyWatchedRewardVideo);
            Assert.True(l_list.MainManager.HasClaimedReward);
            Host.Frame();
            Assert.True(l_list.MainManager.HasAlreadyWatchedRewardVideo);
            Assert.False(l_list.MainManager.HasClaimedReward);

            // The menu is still open, so the first call closes it and the second reopens it in its
            // watched state.
            l_list.RewardManager.RewardVideoMenu();
            Assert.False(l_list.RewardVideoMenuImage.gameObject.activeSelf);
            l_list.RewardManager.RewardVideoMenu();
            Assert.Equal("*Stares deeply at you*", l_list.WeirdGuyText.text);
            Assert.False(l_list.RewardVideoMenuImage.transform.GetChild(1).gameObject.activeSelf);
            Assert.True(l_list.RewardVideoMenuImage.transform.GetChild(3).gameObject.activeSelf);
        }

        [Fact]
        public void ClaimingTheChestAddsItsGoldAndClosesIt()
        {
            // The save starts with 10 gold and 6 combats won in the first city. The chest shows
            // 150, so claiming leaves 10 + 150 = 160.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 10), ("m_playerCombatWonCity1", 6));

            OpenChest(l_list);
            Assert.Equal("Claim", l_list.RewardAdButtonText.text);
            Assert.Equal("150", l_list.RewardAdText.text);
            Assert.True(l_list.GoldRewardAdImage.gameObject.activeSelf);
            l_list.RewardManager.RewardEvent();

            Assert.Equal(160, l_list.MainManager.GoldAmount);
            Assert.Equal("160", l_list.GoldAmountText[0].text);
            Assert.Equal(0, l_list.RewardManager.GoldReward);
            Assert.True(l_list.MainManager.HasClaimedReward);
            Assert.False(l_list.RewardInfoMenu.gameObject.activeSelf);
        }

        [Fact]
        public void TheChestOpensOnlyAfterTheVideoAndPaysOnce()
        {
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 10));
            l_list.RewardInfoMenu.gameObject.SetActive(false);
            // Before the video has been watched, the chest menu stays closed.
            l_list.RewardManager.RewardInfoMenu();
            Assert.False(l_list.RewardInfoMenu.gameObject.activeSelf);

            OpenChest(l_list);
            // Two claims and then a second video come after the chest opened. Gold ends at 60,
            // which is the 10 saved plus 50 from this chest paid once.
            l_list.MainManager.ClaimReward();
            l_list.MainManager.ClaimReward();
            l_list.MainManager.WatchRewardAdVideo();
            Host.Frame();
            l_list.RewardManager.RewardInfoMenu();
            l_list.RewardManager.RewardInfoMenu();

            Assert.Equal(60, l_list.MainManager.GoldAmount);
            Assert.True(l_list.MainManager.HasClaimedReward);
            Assert.False(l_list.RewardInfoMenu.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(1, "285")]
        [InlineData(2, "570")]
        public void TheChestGoldIsMultipliedInTheLaterCities(int p_city, string p_gold)
        {
            // The saves differ only in city: the chest shows 285 in city 1 and 570, twice as much,
            // in city 2.
            ObjectList l_list = GameBoot.BootSaved(("m_playerCombatWonCity1", 6), ("m_firstTournamentWins", 1), ("m_secondTournamentWins", 1),
                ("m_playerCurrentCityLocation", p_city));

            OpenChest(l_list);

            Assert.Equal(p_gold, l_list.RewardAdText.text);
        }

        [Fact]
        public void TheFirstTournamentWinPrizeTellsOfTheNextCityAndIsClaimed()
        {
            ObjectList l_list = GameBoot.BootSaved(("m_firstTournamentWins", 1));
            l_list.RewardInfoMenu.gameObject.SetActive(false);

            // A first tournament win in the first city gives a text prize in green and opens the
            // reward info menu.
            l_list.RewardManager.SendMessage("TournamentEpicReward");
            Assert.True(l_list.RewardInfoMenu.gameObject.activeSelf);
            Assert.Equal("You can now travel to Imperial City! You can also upgrade one of your basic attack from the Talents panel.", l_list.RewardAdText.text);
            Assert.Equal(Color.green, l_list.RewardAdText.color);
            Assert.Equal("Claim", l_list.RewardAdButtonText.text);
            l_list.RewardManager.RewardEvent();

            Assert.True(l_list.MainManager.HasClaimedReward);
            Assert.False(l_list.RewardInfoMenu.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(1, "You can now travel to the Royal Capital! You have unlocked the Spartan class and can also upgrade your other basic attack from the Talents panel.")]
        [InlineData(2, "Congratulations on defeating the Emperor! You can now upgrade your special attack and show everybody who's the Ultimate Champion!")]
        public void TheFirstWinPrizeOfTheLaterCitiesTellsWhatItUnlocks(int p_city, string p_text)
        {
            // All three tournaments are won once, so only the city index decides which unlock text
            // is shown.
            ObjectList l_list = GameBoot.BootSaved(("m_firstTournamentWins", 1), ("m_secondTournamentWins", 1), ("m_thirdTournamentWins", 1),
                ("m_playerCurrentCityLocation", p_city));

            l_list.RewardManager.SendMessage("TournamentEpicReward");

            Assert.Equal(p_text, l_list.RewardAdText.text);
        }

        [Fact]
        public void ALaterTournamentWinMakesAnArmorOfThatCityEpic()
        {
            // With two first-tournament wins the prize is an armor upgrade rather than the
            // first-win text.
            ObjectList l_list = GameBoot.BootSaved(("m_firstTournamentWins", 2));
            // The blank scene has no equipment: the test builds two owned armors, of the first and second cities.
            Armor l_city1Armor = OwnedArmor(l_list, "Leather Armor", 1);
            Armor l_city2Armor = OwnedArmor(l_list, "Iron Armor", 2);
            Host.Frame();

            l_list.RewardManager.SendMessage("TournamentEpicReward");

            // Only the armor of the first city is raised, to quality 3, while the second-city
            // armor stays at 0. The prize text is the upgraded armor's name, in magenta.
            Assert.Equal(3, l_city1Armor.ArmorQuality);
            Assert.Equal(0, l_city2Armor.ArmorQuality);
            Assert.Equal("Leather Armor", l_list.RewardAdText.text);
            Assert.Equal(Color.magenta, l_list.RewardAdText.color);
            Assert.Equal("Claim", l_list.RewardAdButtonText.text);
        }

        /// <summary>
        /// Watches the reward video, opens the chest menu from closed, and opens the chest on a
        /// roll that gives gold.
        /// </summary>
        private static void OpenChest(ObjectList p_list)
        {
            p_list.MainManager.WatchRewardAdVideo();
            Host.Frame();
            p_list.RewardInfoMenu.gameObject.SetActive(false);
            p_list.RewardManager.RewardInfoMenu();
            Assert.Equal("Open", p_list.RewardAdButtonText.text);
            // Seeding Unity's random generator with 1 makes the chest roll repeatable, and this
            // seed gives gold.
            Random.InitState(1);
            p_list.RewardManager.RewardEvent();
        }

        /// <summary>
        /// An armor of city p_city that the player owns.
        /// </summary>
        private static Armor OwnedArmor(ObjectList p_list, string p_name, int p_city)
        {
            Armor l_armor = new GameObject(p_name).AddComponent<Armor>();
            // GameBoot.SetField writes m_cityUnlock by name, setting which city the armor belongs
            // to.
            GameBoot.SetField(l_armor, "m_cityUnlock", p_city);
            // Adding the armor's object to PlayerOwnedEquipment makes it owned, so the prize can
            // choose it.
            p_list.PlayerOwnedEquipment.Add(l_armor.gameObject);
            return l_armor;
        }
    }
}
