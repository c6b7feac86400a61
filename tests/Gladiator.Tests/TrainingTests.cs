/*
 * Tests the training menu and the main manager's resets: stat training, talents, attack upgrades,
 * stat and talent resets, and the hero stats panel. Each test boots a save with named fields set
 * through GameBoot.BootSaved, calls the menu or manager directly, and checks the character's
 * values, the shown texts and which buttons stay enabled. Stat and talent points work as a budget:
 * each training call spends one, a call with none left is ignored, and a stat or talent at its cap
 * has its button disabled. Some tests first close panels the blank scene leaves open.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class TrainingTests
    {
        [Fact]
        public void TrainingEachStatSpendsAPointAndTheLastPointDisablesTheButtons()
        {
            // Four points train each stat once from the new hero's 4, so every stat ends at 5.
            ObjectList l_list = GameBoot.BootSaved(("m_statsPointsAvailable", 4));

            l_list.TrainingMenu.TrainStat("TrainVitality");
            l_list.TrainingMenu.TrainStat("TrainEndurance");
            l_list.TrainingMenu.TrainStat("TrainStrength");
            // With one point left every button is still enabled, and the counter shows (1).
            Assert.True(l_list.TrainAgilityButton.interactable);
            Assert.Equal("(1)", l_list.StatPointsLeft[0].text);
            l_list.TrainingMenu.TrainStat("TrainAgility");
            // No point is left: this one is ignored.
            l_list.TrainingMenu.TrainStat("TrainVitality");

            Assert.Equal(0, l_list.MainManager.StatsPointsAvailable);
            Assert.Equal(new[] { "5", "5", "5", "5" }, l_list.PlayerStatsText.ConvertAll(l_text => l_text.text));
            // At 5 in every stat the hero has 100 hit points and both bars top out at 100;
            // strength 5 gives 20 damage and agility 5 an animation speed of 1.1.
            Assert.Equal(100, l_list.Character.TotalHitPoints);
            Assert.Equal(100f, l_list.PlayerHealthSlider.maxValue);
            Assert.Equal(100f, l_list.PlayerStaminaSlider.maxValue);
            Assert.Equal(20, l_list.Character.Damage);
            Assert.Equal(1.1f, l_list.Character.AnimationSpeed, 4);
            Assert.All(l_list.StatPointsLeft, l_text => Assert.Equal("(0)", l_text.text));
            Assert.False(l_list.TrainVitalityButton.interactable);
            Assert.False(l_list.TrainEnduranceButton.interactable);
            Assert.False(l_list.TrainStrengthButton.interactable);
            Assert.False(l_list.TrainAgilityButton.interactable);
        }

        [Fact]
        public void TrainingAgilityToFiftyShowsTheNoticeAndDisablesOnlyAgility()
        {
            // Agility 49 plus one point reaches the cap of 50, leaving one point for the other
            // stats.
            ObjectList l_list = GameBoot.BootSaved(("m_statsPointsAvailable", 2), ("m_playerAgility", 49));
            // The real scene holds the notice panel closed.
            l_list.ClearStatsConfirmationPanel.gameObject.SetActive(false);

            l_list.TrainingMenu.TrainStat("TrainAgility");

            Assert.Equal(50, l_list.Character.Agility);
            // Reaching the cap reuses the stats-reset panel as a notice, showing Close and hiding
            // Yes.
            Assert.True(l_list.ClearStatsConfirmationPanel.gameObject.activeSelf);
            Assert.Equal("You have maxed out Agility!", l_list.ClearStatsText.text);
            Assert.True(l_list.ClearStatsCloseButton.gameObject.activeSelf);
            Assert.False(l_list.ClearStatsYesButton.gameObject.activeSelf);
            Assert.False(l_list.TrainAgilityButton.interactable);
            // Only agility's button is disabled; the remaining point keeps vitality trainable.
            Assert.True(l_list.TrainVitalityButton.interactable);
        }

        [Fact]
        public void EachTalentSpendsATalentPointUntilNoneIsLeft()
        {
            // Eight points buy one level of each talent, indexes 0 to 7; the extra call to 0 has
            // no point to spend and changes nothing.
            ObjectList l_list = GameBoot.BootSaved(("m_talentPointsAvailable", 8));

            for (int i = 0; i < 8; i++)
            {
                l_list.TrainingMenu.AugmentTalent(i);
            }
            l_list.TrainingMenu.AugmentTalent(0);

            Assert.Equal(0, l_list.MainManager.TalentPointsAvailable);
            Assert.Equal(8, l_list.Character.TalentPointsSpent);
            // Each text shows the percentage and the level over its cap: most talents give 2% per
            // level up to 25 levels, life steal and thorn damage 1% up to 10.
            Assert.Equal("Critical Chance 2% (1/25)", l_list.CriticalChanceText.text);
            Assert.Equal("Life Steal 1% (1/10)", l_list.LifeStealText.text);
            Assert.Equal("Stab Bonus Damage 2% (1/25)", l_list.StabBonusDamageText.text);
            Assert.Equal("Slash Bonus Damage 2% (1/25)", l_list.SlashBonusDamageText.text);
            Assert.Equal("Dodge Chance 2% (1/25)", l_list.DodgeChanceText.text);
            Assert.Equal("Thorn Damage 1% (1/10)", l_list.ThornDamageText.text);
            Assert.Equal("Armor Bonus Damage 2% (1/25)", l_list.ArmorBonusDamageText.text);
            Assert.Equal("Half Life Bonus Damage 2% (1/25)", l_list.HalfLifeBonusDamageText.text);
            Assert.Equal("Talent Points Available: 0", l_list.TalentPointsAvailableText.text);
            Assert.False(l_list.CriticalChanceButton.interactable);
            Assert.False(l_list.HalfLifeBonusDamageButton.interactable);
        }

        [Fact]
        public void ATalentAtItsCapIsDisabledWhilePointsRemain()
        {
            // Critical chance 48% is level 24 and life steal 9% is level 9, one below their caps,
            // so one point each reaches the cap and one point remains.
            ObjectList l_list = GameBoot.BootSaved(("m_talentPointsAvailable", 3), ("m_playerCriticalChance", 48), ("m_playerLifeSteal", 9));

            l_list.TrainingMenu.AugmentTalent(0);
            l_list.TrainingMenu.AugmentTalent(1);

            Assert.Equal("Critical Chance 50% (25/25)", l_list.CriticalChanceText.text);
            Assert.Equal("Life Steal 10% (10/10)", l_list.LifeStealText.text);
            Assert.False(l_list.CriticalChanceButton.interactable);
            Assert.False(l_list.LifeStealButton.interactable);
            // With a point still left, capped talents are disabled while others such as dodge stay
            // enabled.
            Assert.True(l_list.DodgeChanceButton.interactable);
        }

        [Fact]
        public void AnUpgradeNeedsATournamentWinButNoTalentPoint()
        {
            // With one tournament win and no upgrade taken, both the stab and the slash-throw
            // upgrades are offered.
            ObjectList l_list = GameBoot.BootSaved(("m_firstTournamentWins", 1));
            l_list.TrainingMenu.ShowHeroTalents();
            Assert.True(l_list.StabUpgradeButton.interactable);
            Assert.True(l_list.SlashThrowUpgradeButton.interactable);

            // Index 8 is the stab upgrade; it is bought with the win, not a point, so available
            // points stay 0 and none count as spent.
            l_list.TrainingMenu.AugmentTalent(8);

            Assert.Equal(1, l_list.Character.StabUpgrade);
            Assert.Equal(0, l_list.MainManager.TalentPointsAvailable);
            Assert.Equal(0, l_list.Character.TalentPointsSpent);
            Assert.Equal("Stab Attack Upgrade (1/1)", l_list.StabUpgradeText.text);
            // The stab upgrade has a single level, so its button disables once taken.
            Assert.False(l_list.StabUpgradeButton.interactable);
        }

        // Each upgrade after the first needs the next tournament: the second attack the second one, the special the third.
        [Theory]
        [InlineData(0, 0, 0, 0, false, false, false)]
        [InlineData(1, 0, 0, 1, false, false, false)]
        [InlineData(1, 1, 0, 1, false, true, false)]
        [InlineData(1, 1, 1, 1, false, true, true)]
        public void UpgradesUnlockWithTheTournamentWins(int p_first, int p_second, int p_third, int p_stabUpgrade,
            bool p_stab, bool p_slash, bool p_special)
        {
            // Rows: no win offers nothing; one win with stab already taken offers no second
            // upgrade; a second win opens slash-throw; a third opens the special.
            ObjectList l_list = GameBoot.BootSaved(("m_firstTournamentWins", p_first), ("m_secondTournamentWins", p_second),
                ("m_thirdTournamentWins", p_third), ("m_playerStabUpgrade", p_stabUpgrade));

            l_list.TrainingMenu.ShowHeroTalents();

            Assert.Equal(p_stab, l_list.StabUpgradeButton.interactable);
            Assert.Equal(p_slash, l_list.SlashThrowUpgradeButton.interactable);
            Assert.Equal(p_special, l_list.SpecialUpgradeButton.interactable);
        }

        [Fact]
        public void ResettingTalentsGivesBackTheSpentPointsForFree()
        {
            // Critical chance 4% is two levels and life steal 1% one, three spent points, plus the
            // stab upgrade; 500 gold checks that the reset costs nothing.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 500), ("m_playerCriticalChance", 4), ("m_playerLifeSteal", 1),
                ("m_talentPointsSpent", 3), ("m_playerStabUpgrade", 1));

            // The reset returns the 3 points, clears every level and the stab upgrade, and enables
            // the talent buttons again.
            l_list.MainManager.ResetTalentPoints();

            Assert.Equal(3, l_list.MainManager.TalentPointsAvailable);
            Assert.Equal(0, l_list.Character.TalentPointsSpent);
            Assert.Equal(0, l_list.Character.StabUpgrade);
            Assert.Equal(500, l_list.MainManager.GoldAmount);
            Assert.Equal("Critical Chance 0% (0/25)", l_list.CriticalChanceText.text);
            Assert.Equal("Talent Points Available: 3", l_list.TalentPointsAvailableText.text);
            Assert.True(l_list.CriticalChanceButton.interactable);
            // The reset also leaves the talent panel's sixteenth child hidden.
            Assert.False(l_list.HeroTalentsPanel.transform.GetChild(15).gameObject.activeSelf);
        }

        [Fact]
        public void ResettingStatsCostsFiftyGoldPerLevelAndGivesBackTheFourPointsOfEachLevelGained()
        {
            // At level 2 with vitality and strength at 6, the reset costs 50 per level, 100, and
            // returns the points above the base 4.
            ObjectList l_list = GameBoot.BootSaved(("m_currentLevel", 2), ("m_playerGoldAmount", 150), ("m_playerVitality", 6), ("m_playerStrength", 6));

            l_list.MainManager.RequestStatsReset(false);
            Assert.Equal("Do you want to reset your stats? The cost is\n100", l_list.ClearStatsText.text);
            Assert.True(l_list.ClearStatsYesButton.gameObject.activeSelf);
            Assert.False(l_list.ClearStatsCloseButton.gameObject.activeSelf);
            // Accepting takes 100 of the 150 gold, sets the stats back to 4, makes the points
            // trainable again and closes the panel.
            l_list.MainManager.RequestStatsReset(true);

            Assert.Equal(50, l_list.MainManager.GoldAmount);
            Assert.Equal("50", l_list.GoldAmountText[0].text);
            // Level 2 earned the 4 points spent on vitality and strength; level 1 gives none.
            Assert.Equal(4, l_list.MainManager.StatsPointsAvailable);
            Assert.Equal(4, l_list.Character.Vitality);
            Assert.Equal(4, l_list.Character.Strength);
            Assert.Equal("4", l_list.PlayerStatsText[0].text);
            Assert.True(l_list.TrainVitalityButton.interactable);
            Assert.False(l_list.ClearStatsConfirmationPanel.gameObject.activeSelf);
        }

        [Theory]
        [InlineData(4, 1000, "Try spending points first!")]
        [InlineData(6, 99, "You don't have the required gold amount to reset your stats!\n100")]
        public void AStatsResetIsRefusedWithNothingSpentOrTooLittleGold(int p_vitality, int p_gold, string p_text)
        {
            // Vitality 4 is the untrained base, so nothing was spent; vitality 6 with 99 gold is
            // one short of the 100 cost.
            ObjectList l_list = GameBoot.BootSaved(("m_currentLevel", 2), ("m_playerGoldAmount", p_gold), ("m_playerVitality", p_vitality));

            l_list.MainManager.RequestStatsReset(false);

            Assert.Equal(p_text, l_list.ClearStatsText.text);
            Assert.True(l_list.ClearStatsCloseButton.gameObject.activeSelf);
            Assert.False(l_list.ClearStatsYesButton.gameObject.activeSelf);
        }

        // The gold is checked again on accept, as it may have changed since the prompt.
        [Fact]
        public void AcceptingAStatsResetWithoutTheGoldOnlyClosesThePanel()
        {
            // Passing true accepts without a prompt; 99 gold is one short of 100, so gold,
            // vitality and points stay as they were.
            ObjectList l_list = GameBoot.BootSaved(("m_currentLevel", 2), ("m_playerGoldAmount", 99), ("m_playerVitality", 6));

            l_list.MainManager.RequestStatsReset(true);

            Assert.Equal(99, l_list.MainManager.GoldAmount);
            Assert.Equal(6, l_list.Character.Vitality);
            Assert.Equal(0, l_list.MainManager.StatsPointsAvailable);
            Assert.False(l_list.ClearStatsConfirmationPanel.gameObject.activeSelf);
        }

        [Fact]
        public void TheHeroStatsShowTheStatsWithAndWithoutTheEquipment()
        {
            // Stats 8, 5, 10 and 10 show 320 HP, 100 stamina, 2 DPS and 1.2 attacks per second
            // without gear; with the sword, its +2 vitality and 15 damage give 400 HP and 30 DPS.
            ObjectList l_list = GameBoot.BootSaved(("m_playerVitality", 8), ("m_playerEndurance", 5), ("m_playerStrength", 10), ("m_playerAgility", 10));
            // The blank scene's hero holds no weapon: the test puts an Uncommon city-1 sword (15 damage, +2 vitality) in his hand.
            Weapon l_weapon = GameBoot.HoldSword(l_list);
            // Quality 1 makes the sword Uncommon; the character then refreshes its weapon
            // references so the sword's values are counted.
            l_weapon.SendMessage("UpdateWeaponQuality", 1);
            l_list.Character.UpdateWeaponReferences();
            // The real scene holds the training menu and its stats panel closed.
            l_list.TrainingMenuImage.gameObject.SetActive(false);
            l_list.HeroStatsInfoImage.gameObject.SetActive(false);

            // Both panels were closed above, so this checks that opening training and then the
            // hero stats shows the stats panel.
            l_list.TrainingMenu.TrainingPanel();
            l_list.TrainingMenu.ShowHeroStats();

            Assert.True(l_list.HeroStatsInfoImage.gameObject.activeSelf);
            Assert.Equal("320", l_list.HPWoutText.text);
            Assert.Equal("100", l_list.StamWoutText.text);
            Assert.Equal("2", l_list.DPSWoutText.text);
            Assert.Equal("1.2", l_list.APSWoutText.text);
            Assert.Equal("400", l_list.HPWText.text);
            Assert.Equal("100", l_list.StamWText.text);
            Assert.Equal("30", l_list.DPSWText.text);
            Assert.Equal("1.2", l_list.APSWText.text);
        }
    }
}
