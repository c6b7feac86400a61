/*
 * Tests travel on the world map: which cities can be chosen, the 50-gold fare, the text shown in
 * each case, and what loading a saved city does. Each test boots a save through GameBoot.BootSaved
 * with gold and tournament wins set, then calls the map's menu or manager. It checks the current
 * city, the gold, which city and guard objects are active, and the saved achievements.
 */
using GladiatorGame.Manager;
using System.IO;
using System.Text.Json.Nodes;
using Xunit;

namespace Gladiator.Tests
{
    public class WorldMapTests
    {
        [Fact]
        public void TravellingToAnUnlockedCityCostsFiftyGoldAndShowsThatCity()
        {
            // One tournament win unlocks Imperial City, and 100 gold pays the 50-gold fare.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 100), ("m_firstTournamentWins", 1));
            // The real scene holds the map closed and shows the first city and its guards only.
            l_list.WorldMapMenuImage.gameObject.SetActive(false);
            l_list.Cities[1].SetActive(false);
            l_list.Cities[2].SetActive(false);
            l_list.WorldMapManager.City2GuardSet.ForEach(l_guard => l_guard.SetActive(false));
            l_list.WorldMapManager.WorldMapMenu();
            Assert.Equal("Current Location: Gladiator Peak", l_list.CurrentLocationText.text);

            // City option 1 is Imperial City, e_CITIES.CITY2.
            l_list.WorldMapMenu.SelectedCityOptions(1);
            Assert.Equal("Imperial City", l_list.CityNameText.text);
            Assert.Equal("Do you want to travel to this city? The cost for the expenses is 50 golds.", l_list.CityDescriptionText.text);
            Assert.True(l_list.TravelButton.interactable);
            // Travelling takes 50 gold, swaps the active city and guard set, closes both map menus
            // and marks achievement 38 in achievements.dat.
            l_list.WorldMapMenu.SendMessage("TravelToCitySelected");

            Assert.Equal(e_CITIES.CITY2, l_list.WorldMapManager.CurrentCityLocation);
            Assert.Equal(50, l_list.MainManager.GoldAmount);
            Assert.Equal("50", l_list.GoldAmountText[0].text);
            Assert.False(l_list.Cities[0].activeSelf);
            Assert.True(l_list.Cities[1].activeSelf);
            Assert.True(l_list.WorldMapManager.City2GuardSet.TrueForAll(l_guard => l_guard.activeSelf));
            Assert.True(l_list.WorldMapManager.City1GuardSet.TrueForAll(l_guard => !l_guard.activeSelf));
            Assert.False(l_list.WorldMapOptionsMenuImage.gameObject.activeSelf);
            Assert.False(l_list.WorldMapMenuImage.gameObject.activeSelf);
            Assert.Equal(1, (int)JsonNode.Parse(File.ReadAllText(GameBoot.DataPath + "/achievements.dat"))["m_achievementsStatus"][38]);
        }

        [Theory]
        [InlineData(1, 0, 0, 1000, "I can't bring you to Imperial City yet. You need to win the tournament from Gladiator Peak first!")]
        [InlineData(2, 1, 0, 1000, "I can't bring you to the Royal Capital yet. You need to win the tournament from Imperial City first!")]
        [InlineData(1, 1, 0, 49, "You don't have enough golds to travel!")]
        [InlineData(0, 1, 0, 1000, "Combats won in Gladiator Peak: 0\nGladiator Peak Tournament wins: 1\nGladiator Peak Champion wins: 0")]
        public void TravelIsOfferedOnlyToAnotherUnlockedCityWithTheGold(int p_city, int p_firstWins, int p_secondWins, int p_gold, string p_text)
        {
            // Rows: a city whose preceding tournament is unwon, too little gold for the fare, and
            // the current city, which shows its record instead.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", p_gold), ("m_firstTournamentWins", p_firstWins),
                ("m_secondTournamentWins", p_secondWins));

            l_list.WorldMapMenu.SelectedCityOptions(p_city);

            Assert.Equal(p_text, l_list.CityDescriptionText.text);
            Assert.False(l_list.TravelButton.interactable);
        }

        [Fact]
        public void ALockedCityKeepsTheHeroWhereHeIsAndChargesNothing()
        {
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 1000), ("m_firstTournamentWins", 1));
            l_list.Cities[2].SetActive(false);

            // City 2 needs a tournament win in Imperial City, so the hero stays in the first city
            // and keeps his gold.
            l_list.WorldMapManager.ChangeCity(2);

            Assert.Equal(e_CITIES.CITY1, l_list.WorldMapManager.CurrentCityLocation);
            Assert.False(l_list.Cities[2].activeSelf);
            Assert.Equal(1000, l_list.MainManager.GoldAmount);
        }

        [Fact]
        public void LoadingASavedCityChargesNoTravel()
        {
            // Saved location 1 puts the hero in Imperial City at boot without charging the fare.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 100), ("m_firstTournamentWins", 1), ("m_playerCurrentCityLocation", 1));

            Assert.Equal(e_CITIES.CITY2, l_list.WorldMapManager.CurrentCityLocation);
            Assert.Equal(100, l_list.MainManager.GoldAmount);
            Assert.False(l_list.Cities[0].activeSelf);
        }
    }
}
