/*
 * Drives the training screen, where the player spends stat points on four base stats and talent
 * points on eight talents and on the one-time attack upgrades, and where derived hero numbers are
 * shown. Each purchase method sends a message to the Character, then calls PlayerStats or
 * UpdateTalentsStatus so labels and button states match the new values. Every read and write goes
 * through the ObjectList singleton (Character, MainManager, EquipmentManager and the UI widgets),
 * so that state is shared with the rest of the game. _StartTrainingMenu must run first, because it
 * sets the caps that the refresh methods compare against.
 */
using UnityEngine;
using GladiatorGame.Manager;
using GladiatorGame.Equipment;
using GladiatorGame.Character;

namespace GladiatorGame.UI
{
    /// <summary>
    /// m_maxAgility is not declared here, so it comes from StatsManager; this class writes it in
    /// _StartTrainingMenu and reads it in PlayerStats.
    /// </summary>
    public class TrainingMenu : StatsManager
    {
        #region Variables
        /// <summary>
        /// Cap for the six talents that display as a rank out of 25. Each such talent shows value /
        /// 2, so a cap of 50 reads 25/25 when its button turns off. It stays 0 until
        /// _StartTrainingMenu runs, and at 0 the `&lt; m_maxTalentAmount` checks disable those six
        /// buttons for any non-negative value.
        /// </summary>
        private int m_maxTalentAmount;
        #endregion

        /// <summary>
        /// Sets both caps before the first refresh. Calling PlayerStats or UpdateTalentsStatus
        /// before this would compare against m_maxTalentAmount at 0 and m_maxAgility at whatever
        /// StatsManager left in it.
        /// </summary>
        public void _StartTrainingMenu()
        {
            m_maxAgility = 50;
            m_maxTalentAmount = 50;

            PlayerStats();
        }

        /// <summary>
        /// Shows the player stats in the training menu and updates stat buttons
        /// </summary>
        public void PlayerStats()
        {
            // Indices 0 to 3 of PlayerStatsText are taken as Vitality, Endurance, Strength and
            // Agility, so the order of that list must match.
            ObjectList.Instance.PlayerStatsText[0].text = ObjectList.Instance.Character.Vitality.ToString();
            ObjectList.Instance.PlayerStatsText[1].text = ObjectList.Instance.Character.Endurance.ToString();
            ObjectList.Instance.PlayerStatsText[2].text = ObjectList.Instance.Character.Strength.ToString();
            ObjectList.Instance.PlayerStatsText[3].text = ObjectList.Instance.Character.Agility.ToString();

            // All four train buttons depend on the same pool of points. With 0 left, every button
            // is disabled whatever the stat values are.
            if (ObjectList.Instance.MainManager.StatsPointsAvailable > 0)
            {
                ObjectList.Instance.TrainVitalityButton.interactable = true;
                ObjectList.Instance.TrainEnduranceButton.interactable = true;
                ObjectList.Instance.TrainStrengthButton.interactable = true;
                // Agility is the only base stat with a cap. With the cap at 50 and Agility at 49
                // the button stays on, and at 50 it turns off even when points remain.
                if (ObjectList.Instance.Character.Agility < m_maxAgility)
                {
                    ObjectList.Instance.TrainAgilityButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.TrainAgilityButton.interactable = false;
                }
            }
            else
            {
                ObjectList.Instance.TrainVitalityButton.interactable = false;
                ObjectList.Instance.TrainEnduranceButton.interactable = false;
                ObjectList.Instance.TrainStrengthButton.interactable = false;
                ObjectList.Instance.TrainAgilityButton.interactable = false;
            }

            // The equipment bonuses are recomputed on each refresh, so bonus figures elsewhere
            // follow the latest stat change.
            ObjectList.Instance.EquipmentManager.UpdateEquipmentBonusStats();

            // Updating points left
            for (int i = 0; i < ObjectList.Instance.StatPointsLeft.Count; i++)
            {
                ObjectList.Instance.StatPointsLeft[i].text = "(" + ObjectList.Instance.MainManager.StatsPointsAvailable + ")";
            }
        }

        /// <summary>
        /// Adds a certain amount of points to the selected stat
        /// </summary>
        public void TrainStat(string p_trainingName)
        {
            // This guard repeats the button state from PlayerStats, so a stale or scripted call
            // with no points left does nothing.
            if (ObjectList.Instance.MainManager.StatsPointsAvailable > 0)
            {
                switch (p_trainingName)
                {
                    case "TrainVitality":
                        // SendMessage calls AugmentStat on every script attached to the
                        // Character's GameObject, passing the enum value as an int. Spending the
                        // point is not done in this method.
                        ObjectList.Instance.Character.SendMessage("AugmentStat", (int)GAMESTATS.VITALITY);
                        break;
                    case "TrainEndurance":
                        ObjectList.Instance.Character.SendMessage("AugmentStat", (int)GAMESTATS.ENDURANCE);
                        break;
                    case "TrainStrength":
                        ObjectList.Instance.Character.SendMessage("AugmentStat", (int)GAMESTATS.STRENGTH);
                        break;
                    case "TrainAgility":
                        ObjectList.Instance.Character.SendMessage("AugmentStat", (int)GAMESTATS.AGILITY);
                        break;
                }
                // GoldSpent gets 0 here, while talent purchases in AugmentTalent pass 5.
                ObjectList.Instance.MainManager.GoldSpent(0);
                // Refreshes the labels, buttons and points counter after the stat change.
                PlayerStats();
            }
        }

        /// <summary>
        /// Adds a certain amount of points to the selected talent
        /// </summary>
        public void AugmentTalent(int p_talentID)
        {
            if (ObjectList.Instance.MainManager.TalentPointsAvailable > 0 || p_talentID > 7)
            {
                if (p_talentID < 8) ObjectList.Instance.MainManager.GoldSpent(5);
                // The Character's scripts handle UpgradeTalent through SendMessage.
                // UpdateTalentsStatus then re-reads the new values to redraw the panel.
                ObjectList.Instance.Character.SendMessage("UpgradeTalent", p_talentID);
                UpdateTalentsStatus();
            }
        }

        /// <summary>
        /// Shows the player talents in the training menu and updates talents buttons
        /// </summary>
        public void UpdateTalentsStatus()
        {
            // Any language other than ENGLISH falls through to the French strings.
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                // The six capped talents print the raw percentage followed by value / 2 as a rank
                // out of 25. With CriticalChance at 10 the label reads "Critical Chance 10%
                // (5/25)".
                ObjectList.Instance.CriticalChanceText.text = "Critical Chance " + ObjectList.Instance.Character.CriticalChance + "% (" + ObjectList.Instance.Character.CriticalChance / 2 + "/25)";
                // LifeSteal and ThornDamage print the same number twice, as a percentage and as a
                // rank out of 10. Their buttons use a fixed limit of 10 rather than
                // m_maxTalentAmount.
                ObjectList.Instance.LifeStealText.text = "Life Steal " + ObjectList.Instance.Character.LifeSteal.ToString() + "% (" + ObjectList.Instance.Character.LifeSteal + "/10)";
                ObjectList.Instance.DodgeChanceText.text = "Dodge Chance " + ObjectList.Instance.Character.DodgeChance + "% (" + ObjectList.Instance.Character.DodgeChance / 2 + "/25)";
                ObjectList.Instance.ThornDamageText.text = "Thorn Damage " + ObjectList.Instance.Character.ThornDamage + "% (" + ObjectList.Instance.Character.ThornDamage + "/10)";
                ObjectList.Instance.ArmorBonusDamageText.text = "Armor Bonus Damage " + ObjectList.Instance.Character.ArmorBonusDamage + "% (" + ObjectList.Instance.Character.ArmorBonusDamage / 2 + "/25)";
                ObjectList.Instance.HalfLifeBonusDamageText.text = "Half Life Bonus Damage " + ObjectList.Instance.Character.HalfLifeBonusDamage + "% (" + ObjectList.Instance.Character.HalfLifeBonusDamage / 2 + "/25)";
                ObjectList.Instance.StabBonusDamageText.text = "Stab Bonus Damage " + ObjectList.Instance.Character.StabBonusDamage + "% (" + ObjectList.Instance.Character.StabBonusDamage / 2 + "/25)";
                // One value, SlashThrowBonusDamage, serves both classes. Only the label changes:
                // Slash for GLADIATOR and Throw for every other hero class.
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    ObjectList.Instance.SlashBonusDamageText.text = "Slash Bonus Damage " + ObjectList.Instance.Character.SlashThrowBonusDamage + "% (" + ObjectList.Instance.Character.SlashThrowBonusDamage / 2 + "/25)";
                else
                    ObjectList.Instance.SlashBonusDamageText.text = "Throw Bonus Damage " + ObjectList.Instance.Character.SlashThrowBonusDamage + "% (" + ObjectList.Instance.Character.SlashThrowBonusDamage / 2 + "/25)";
            }
            else
            {
                ObjectList.Instance.CriticalChanceText.text = "Chance de coup critique " + ObjectList.Instance.Character.CriticalChance + "% (" + ObjectList.Instance.Character.CriticalChance / 2 + "/25)";
                ObjectList.Instance.LifeStealText.text = "Vol de vie " + ObjectList.Instance.Character.LifeSteal.ToString() + "% (" + ObjectList.Instance.Character.LifeSteal + "/10)";
                ObjectList.Instance.DodgeChanceText.text = "Chance d'esquiver " + ObjectList.Instance.Character.DodgeChance + "% (" + ObjectList.Instance.Character.DodgeChance / 2 + "/25)";
                ObjectList.Instance.ThornDamageText.text = "Dégâts de thornes " + ObjectList.Instance.Character.ThornDamage + "% (" + ObjectList.Instance.Character.ThornDamage + "/10)";
                ObjectList.Instance.ArmorBonusDamageText.text = "Bonus de dégâts contre armure " + ObjectList.Instance.Character.ArmorBonusDamage + "% (" + ObjectList.Instance.Character.ArmorBonusDamage / 2 + "/25)";
                ObjectList.Instance.HalfLifeBonusDamageText.text = "Bonus de dégâts moitié de vie " + ObjectList.Instance.Character.HalfLifeBonusDamage + "% (" + ObjectList.Instance.Character.HalfLifeBonusDamage / 2 + "/25)";
                ObjectList.Instance.StabBonusDamageText.text = "Bonus de dégâts du Stab " + ObjectList.Instance.Character.StabBonusDamage + "% (" + ObjectList.Instance.Character.StabBonusDamage / 2 + "/25)";
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    ObjectList.Instance.SlashBonusDamageText.text = "Bonus de dégâts du Slash " + ObjectList.Instance.Character.SlashThrowBonusDamage + "% (" + ObjectList.Instance.Character.SlashThrowBonusDamage / 2 + "/25)";
                else
                    ObjectList.Instance.SlashBonusDamageText.text = "Bonus de dégâts du Lancer " + ObjectList.Instance.Character.SlashThrowBonusDamage + "% (" + ObjectList.Instance.Character.SlashThrowBonusDamage / 2 + "/25)";
            }
            // Available Talent Points
            if (ObjectList.Instance.MainManager.TalentPointsAvailable > 0)
            {
                if (ObjectList.Instance.Character.CriticalChance < m_maxTalentAmount)
                {
                    ObjectList.Instance.CriticalChanceButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.CriticalChanceButton.interactable = false;
                }
                if (ObjectList.Instance.Character.LifeSteal < 10)
                {
                    ObjectList.Instance.LifeStealButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.LifeStealButton.interactable = false;
                }
                if (ObjectList.Instance.Character.DodgeChance < m_maxTalentAmount)
                {
                    ObjectList.Instance.DodgeChanceButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.DodgeChanceButton.interactable = false;
                }
                if (ObjectList.Instance.Character.ThornDamage < 10)
                {
                    ObjectList.Instance.ThornDamageButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.ThornDamageButton.interactable = false;
                }
                if (ObjectList.Instance.Character.ArmorBonusDamage < m_maxTalentAmount)
                {
                    ObjectList.Instance.ArmorBonusDamageButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.ArmorBonusDamageButton.interactable = false;
                }
                if (ObjectList.Instance.Character.HalfLifeBonusDamage < m_maxTalentAmount)
                {
                    ObjectList.Instance.HalfLifeBonusDamageButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.HalfLifeBonusDamageButton.interactable = false;
                }
                if (ObjectList.Instance.Character.StabBonusDamage < m_maxTalentAmount)
                {
                    ObjectList.Instance.StabBonusButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.StabBonusButton.interactable = false;
                }
                if (ObjectList.Instance.Character.SlashThrowBonusDamage < m_maxTalentAmount)
                {
                    ObjectList.Instance.SlashBonusButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.SlashBonusButton.interactable = false;
                }
            }
            else
            {
                ObjectList.Instance.CriticalChanceButton.interactable = false;
                ObjectList.Instance.LifeStealButton.interactable = false;
                ObjectList.Instance.DodgeChanceButton.interactable = false;
                ObjectList.Instance.ThornDamageButton.interactable = false;
                ObjectList.Instance.ArmorBonusDamageButton.interactable = false;
                ObjectList.Instance.HalfLifeBonusDamageButton.interactable = false;
                ObjectList.Instance.StabBonusButton.interactable = false;
                ObjectList.Instance.SlashBonusButton.interactable = false;
            }
            // Attack Button
            if (ObjectList.Instance.Character.StabUpgrade > 0)
            {
                ObjectList.Instance.StabUpgradeButton.interactable = false;
                // For example, with StabUpgrade at 1, SlashThrowUpgrade at 0 and
                // SecondTournamentWins at 1, only the slash/throw button is on.
                if (ObjectList.Instance.Character.SlashThrowUpgrade == 0 && ObjectList.Instance.MainManager.SecondTournamentWins > 0)
                {
                    ObjectList.Instance.SlashThrowUpgradeButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.SlashThrowUpgradeButton.interactable = false;
                }
            }
            else if (ObjectList.Instance.Character.SlashThrowUpgrade > 0)
            {
                ObjectList.Instance.SlashThrowUpgradeButton.interactable = false;
                if (ObjectList.Instance.Character.StabUpgrade == 0 && ObjectList.Instance.MainManager.SecondTournamentWins > 0)
                {
                    ObjectList.Instance.StabUpgradeButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.StabUpgradeButton.interactable = false;
                }
            }
            else
            {
                // With neither upgrade taken, both buttons open together after the first
                // tournament win, so either can be chosen first.
                if (ObjectList.Instance.MainManager.FirstTournamentWins > 0)
                {
                    ObjectList.Instance.SlashThrowUpgradeButton.interactable = true;
                    ObjectList.Instance.StabUpgradeButton.interactable = true;
                }
                else
                {
                    ObjectList.Instance.SlashThrowUpgradeButton.interactable = false;
                    ObjectList.Instance.StabUpgradeButton.interactable = false;
                }
            }
            // Special Button
            if (ObjectList.Instance.Character.SpecialAttackUpgrade < 1 && ObjectList.Instance.MainManager.ThirdTournamentWins > 0)
            {
                ObjectList.Instance.SpecialUpgradeButton.interactable = true;
            }
            else
            {
                ObjectList.Instance.SpecialUpgradeButton.interactable = false;
            }

            // Updates Special Attack text
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                // Every upgrade label shows its current value out of 1, which matches the
                // single-step limits above.
                ObjectList.Instance.StabUpgradeText.text = "Stab Attack Upgrade (" + ObjectList.Instance.Character.StabUpgrade + "/1)";
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    ObjectList.Instance.SlashThrowUpgradeText.text = "Slash Attack Upgrade (" + ObjectList.Instance.Character.SlashThrowUpgrade + "/1)";
                else
                    ObjectList.Instance.SlashThrowUpgradeText.text = "Throw Attack Upgrade (" + ObjectList.Instance.Character.SlashThrowUpgrade + "/1)";
                ObjectList.Instance.SpecialUpgradeText.text = "Special Attack Upgrade (" + ObjectList.Instance.Character.SpecialAttackUpgrade + "/1)";
                ObjectList.Instance.TalentPointsAvailableText.text = "Talent Points Available: " + ObjectList.Instance.MainManager.TalentPointsAvailable;
            }
            else
            {
                ObjectList.Instance.StabUpgradeText.text = "Amélioration du Stab (" + ObjectList.Instance.Character.StabUpgrade + "/1)";
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    ObjectList.Instance.SlashThrowUpgradeText.text = "Amélioration du Slash (" + ObjectList.Instance.Character.SlashThrowUpgrade + "/1)";
                else
                    ObjectList.Instance.SlashThrowUpgradeText.text = "Amélioration du Lancer (" + ObjectList.Instance.Character.SlashThrowUpgrade + "/1)";
                ObjectList.Instance.SpecialUpgradeText.text = "Amélioration de l'attaque spéciale (" + ObjectList.Instance.Character.SpecialAttackUpgrade + "/1)";
                ObjectList.Instance.TalentPointsAvailableText.text = "Points de talents disponibles: " + ObjectList.Instance.MainManager.TalentPointsAvailable;
            }
        }

        /// <summary>
        /// Display the Stats Infos
        /// </summary>
        public void ShowHeroStats()
        {
            ObjectList.Instance.HeroStatsInfoImage.gameObject.SetActive(true);

            // Without equipment
            ObjectList.Instance.HPWoutText.text = ObjectList.Instance.Character.TotalHitPoints.ToString();
            ObjectList.Instance.StamWoutText.text = ObjectList.Instance.Character.TotalStamina.ToString();
            // The "without equipment" damage is only the strength multiplier, with no weapon
            // damage in it. Strength 10 gives 10 × 0.1 + 1 = 2.
            ObjectList.Instance.DPSWoutText.text = (ObjectList.Instance.Character.Strength * .1f + 1).ToString();
            ObjectList.Instance.APSWoutText.text = ObjectList.Instance.Character.AnimationSpeed.ToString();

            // With equipment
            ObjectList.Instance.HPWText.text = ((ObjectList.Instance.Character.Vitality + ObjectList.Instance.EquipmentManager.TotalVitalityArmorBonus) * 20 * ((ObjectList.Instance.Character.Vitality + ObjectList.Instance.EquipmentManager.TotalVitalityArmorBonus) / 4)).ToString();
            // Stamina with equipment is (Endurance + bonus) × 20, so 5 gives 100.
            ObjectList.Instance.StamWText.text = ((ObjectList.Instance.Character.Endurance + ObjectList.Instance.EquipmentManager.TotalEnduranceArmorBonus) * 20).ToString();
            // Weapon damage is taken from the Weapon component on the Character's WeaponCollider
            // and scaled by the strength multiplier, including the armor strength bonus. Damage 5
            // with total strength 10 gives 5 × 2 = 10.
            ObjectList.Instance.DPSWText.text = (ObjectList.Instance.Character.WeaponCollider.GetComponent<Weapon>().WeaponDamage * ((ObjectList.Instance.Character.Strength + ObjectList.Instance.EquipmentManager.TotalStrengthArmorBonus) * .1f + 1)).ToString();
            // Each point of armor agility bonus adds 0.04 to AnimationSpeed, so a bonus of 5 adds
            // 0.2.
            ObjectList.Instance.APSWText.text = (ObjectList.Instance.Character.AnimationSpeed + ObjectList.Instance.EquipmentManager.TotalAgilityArmorBonus * .04f).ToString();
        }

        /// <summary>
        /// Display the Talents Infos
        /// </summary>
        public void ShowHeroTalents()
        {
            // The talent values and buttons are refreshed before the panel is shown, so it never
            // appears with stale figures.
            UpdateTalentsStatus();
            ObjectList.Instance.HeroTalentsPanel.gameObject.SetActive(true);
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                ObjectList.Instance.TalentPointsAvailableText.text = "Talent Points Available: " + ObjectList.Instance.MainManager.TalentPointsAvailable;
            }
            else
            {
                ObjectList.Instance.TalentPointsAvailableText.text = "Points de talents disponibles: " + ObjectList.Instance.MainManager.TalentPointsAvailable;
            }
        }

        /// <summary>
        /// Opens the Training Panel
        /// </summary>
        public void TrainingPanel()
        {
            if (!ObjectList.Instance.TrainingMenuImage.gameObject.activeInHierarchy)
            {
                // While the menu is open, the help button moves to where the options button sits,
                // and the options button is hidden.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.OptionsButton.transform.position;
                // The refresh goes through the TrainingMenu registered in ObjectList rather than
                // through this instance.
                ObjectList.Instance.TrainingMenu.PlayerStats();
                ObjectList.Instance.TrainingMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);
            }
            else
            {
                // Closing puts the help button back at its saved position from
                // HelpButtonOriginalPos.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.HelpButtonOriginalPos;
                ObjectList.Instance.TrainingMenuImage.gameObject.SetActive(false);
                // If the combat-over menu is showing, the joystick and options stay hidden and the
                // help button is hidden as well.
                if (!ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy)
                {
                    ObjectList.Instance.Joystick.gameObject.SetActive(true);
                    ObjectList.Instance.OptionsButton.gameObject.SetActive(true);
                    // Gold displays return only outside combat, meaning neither CombatIsOn nor
                    // CombatIsStarting is set.
                    if (!ObjectList.Instance.MainManager.CombatIsOn && !ObjectList.Instance.MainManager.CombatIsStarting)
                    {
                        ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                        ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                    }
                }
                else ObjectList.Instance.HelpButton.gameObject.SetActive(false);
            }
            // MainManager is told about the training menu on both opening and closing.
            ObjectList.Instance.MainManager.MenuHandler((int)e_MENU_TYPE.TRAINING_MENU);
        }

        /// <summary>
        /// Shows a confirmation panel when the maximum Agility amount is reached
        /// </summary>
        public void MaximumAgilityReached()
        {
            // The panel is shown before its text is set. Both steps run in the same call, so the
            // text is already in place when the panel is drawn.
            ObjectList.Instance.ClearStatsConfirmationPanel.gameObject.SetActive(true);
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                ObjectList.Instance.ClearStatsText.text = "You have maxed out Agility!";
            }
            else
            {
                ObjectList.Instance.ClearStatsText.text = "Vous avez maximisé votre Agilité!";
            }
            // The caller must hide this panel again through the close button. The yes/no buttons
            // and the cost image stay hidden until other code turns them back on.
            ObjectList.Instance.ClearStatsCloseButton.gameObject.SetActive(true);
            ObjectList.Instance.ClearStatsYesButton.gameObject.SetActive(false);
            ObjectList.Instance.ClearStatsNoButton.gameObject.SetActive(false);
            ObjectList.Instance.ClearStatsGoldCostImage.gameObject.SetActive(false);
        }
    }
}
