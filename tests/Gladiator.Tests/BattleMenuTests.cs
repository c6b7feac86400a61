/*
 * Checks which battle menu fights are open and what they pay, by booting into town and calling
 * MainManager.BattleMenu. The theory's saved values place the hero in a city, with a number of
 * wins there and the tournament wins needed to have travelled there.
 */
using GladiatorGame.Manager;
using Xunit;

namespace Gladiator.Tests
{
    public class BattleMenuTests
    {
        [Fact]
        public void BattleMenuOpensWithANewHerosFightsLockedAtTournamentAndClosesAgain()
        {
            ObjectList l_list = GameBoot.BootToTown();
            // The real scene holds the battle menu closed until its button opens it.
            l_list.BattleMenuImage.gameObject.SetActive(false);

            // BattleMenu toggles: the first call opens the menu and hides the joystick, the second
            // closes it and shows the joystick again.
            l_list.MainManager.BattleMenu();
            Assert.True(l_list.BattleMenuImage.gameObject.activeInHierarchy);
            Assert.False(l_list.Joystick.gameObject.activeInHierarchy);
            Assert.Equal("+50", l_list.NormalFightText.text);
            Assert.Equal("+50", l_list.FreeForAllText.text);
            Assert.Equal("Gladiator Peak Tournament (10 more wins to participate)", l_list.TournamentFightText.text);
            // A locked tournament's text is dimmed to an alpha of 0.29.
            Assert.Equal(0.29f, l_list.TournamentFightText.color.a);
            Assert.False(l_list.TournamentFightButton.interactable);
            Assert.False(l_list.ChampionFightButton.interactable);

            l_list.MainManager.BattleMenu();
            Assert.False(l_list.BattleMenuImage.gameObject.activeInHierarchy);
            Assert.True(l_list.Joystick.gameObject.activeInHierarchy);
        }

        // The tournament opens at 10 wins in the first city and 20 in the others, the champion after a tournament won there.
        [Theory]
        [InlineData(0, 10, 0, true, false, "+200", "+500")]
        [InlineData(0, 10, 1, true, true, "+200", "+500")]
        [InlineData(1, 19, 1, false, false, "+665", "+1000")]
        [InlineData(1, 20, 1, true, true, "+665", "+1000")]
        [InlineData(2, 20, 0, true, false, "+1330", "+1500")]
        public void FightsUnlockAndPayByTheCityAndItsWins(int p_city, int p_wins, int p_tournamentWins, bool p_tournamentOpen, bool p_championOpen, string p_fightGold, string p_championGold)
        {
            // Travel to the second and third cities needs the first and second tournaments won.
            ObjectList l_list = GameBoot.BootSaved(("m_playerCurrentCityLocation", p_city),
                ("m_firstTournamentWins", p_city == 0 ? p_tournamentWins : 1),
                ("m_secondTournamentWins", p_city == 1 ? p_tournamentWins : p_city == 2 ? 1 : 0),
                ("m_thirdTournamentWins", p_city == 2 ? p_tournamentWins : 0),
                ("m_playerCombatWonCity" + (p_city + 1), p_wins));
            // MainMenu then CloseCombatOverMenu leaves the main menu for town.
            l_list.MainManager.MainMenu();
            l_list.MainManager.CloseCombatOverMenu();
            l_list.BattleMenuImage.gameObject.SetActive(false);
            // The saved city index maps onto e_CITIES, so index 1 is the second city and its wins
            // are saved under m_playerCombatWonCity2.
            Assert.Equal((e_CITIES)p_city, l_list.WorldMapManager.CurrentCityLocation);

            l_list.MainManager.BattleMenu();
            // For example, city 1 with 19 wins keeps the tournament locked and with 20 opens it;
            // the champion also needs a tournament won in that city.
            Assert.Equal(p_tournamentOpen, l_list.TournamentFightButton.interactable);
            Assert.Equal(p_championOpen, l_list.ChampionFightButton.interactable);
            Assert.Equal(p_fightGold, l_list.NormalFightText.text);
            Assert.Equal(p_championGold, l_list.ChampionFightText.text);
        }
    }
}
