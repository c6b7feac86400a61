using System.Collections.Generic;
using System.IO;
using GladiatorGame.Character;
using GladiatorGame.Equipment;
using UnityEngine;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// Saves the game as two JSON files under Application.persistentDataPath: game.dat holds the
    /// PlayerInfo (the hero's progress, stats, talents, potions, city, name, skin and gear) and
    /// game2.dat the PlayerPrefs (class and settings). Save writes game2.dat last, so the file that
    /// CustomizationManager checks exists only once both are written. Load hands each value to
    /// the receiver the game holds for it, with IsLoading true, since those receivers ignore a call
    /// made at any other time; the skin and the painted face go last to the texture painter.
    /// </summary>
    public class SaveManager : MonoBehaviour
    {
        /// <summary>
        /// The hero's class, as the save holds it.
        /// </summary>
        private e_HEROCLASS m_currentHeroClass;

        /// <summary>
        /// True while Load or NewGame hands values to the receivers.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// Nothing in the game sets it, so it stays false.
        /// </summary>
        private bool m_isPreviewingClass;

        /// <summary>
        /// Writes every field of PlayerInfo to game.dat, then every field of PlayerPrefs to
        /// game2.dat, read from the game's parts at the time of the call.
        /// </summary>
        public void Save()
        {
            MainManager t_mainManager = ObjectList.Instance.MainManager;
            Character.Character t_character = ObjectList.Instance.Character;
            EquipmentManager t_equipmentManager = ObjectList.Instance.EquipmentManager;

            PlayerInfo t_playerInfo = new PlayerInfo();

            t_playerInfo.m_playerName = t_character.Name;
            t_playerInfo.m_playerCombatWonCity1 = t_mainManager.CombatWonCity1;
            t_playerInfo.m_playerCombatWonCity2 = t_mainManager.CombatWonCity2;
            t_playerInfo.m_playerCombatWonCity3 = t_mainManager.CombatWonCity3;
            t_playerInfo.m_playerCombatLost = t_mainManager.CombatLost;
            t_playerInfo.m_playerGoldAmount = t_mainManager.GoldAmount;
            t_playerInfo.m_firstTournamentWins = t_mainManager.FirstTournamentWins;
            t_playerInfo.m_secondTournamentWins = t_mainManager.SecondTournamentWins;
            t_playerInfo.m_thirdTournamentWins = t_mainManager.ThirdTournamentWins;
            t_playerInfo.m_firstCityChampionWins = t_mainManager.FirstCityChampionWins;
            t_playerInfo.m_secondCityChampionWins = t_mainManager.SecondCityChampionWins;
            t_playerInfo.m_thirdCityChampionWins = t_mainManager.ThirdCityChampionWins;
            t_playerInfo.m_currentLevel = t_mainManager.CurrentLevel;
            t_playerInfo.m_currentEXPGained = t_mainManager.CurrentEXPGained;
            t_playerInfo.m_expRequiredToLevel = t_mainManager.EXPRequiredToLevel;
            t_playerInfo.m_talentPointsAvailable = t_mainManager.TalentPointsAvailable;
            t_playerInfo.m_talentPointsSpent = t_character.TalentPointsSpent;
            t_playerInfo.m_statsPointsAvailable = t_mainManager.StatsPointsAvailable;
            t_playerInfo.m_healthPotions = ObjectList.Instance.AlchimistMenu.HealthPotions;
            t_playerInfo.m_staminaPotions = ObjectList.Instance.AlchimistMenu.StaminaPotions;
            t_playerInfo.m_playerVitality = t_character.Vitality;
            // The city is kept as its e_CITIES value (0 to 2), the id that ChangeCity takes.
            t_playerInfo.m_playerCurrentCityLocation = (int)ObjectList.Instance.WorldMapManager.CurrentCityLocation;
            t_playerInfo.m_playerEndurance = t_character.Endurance;
            t_playerInfo.m_playerStrength = t_character.Strength;
            t_playerInfo.m_playerAgility = t_character.Agility;
            t_playerInfo.m_playerCriticalChance = t_character.CriticalChance;
            t_playerInfo.m_playerLifeSteal = t_character.LifeSteal;
            t_playerInfo.m_playerStabBonusDamage = t_character.StabBonusDamage;
            t_playerInfo.m_playerSlashThrowBonusDamage = t_character.SlashThrowBonusDamage;
            t_playerInfo.m_playerDodgeChance = t_character.DodgeChance;
            t_playerInfo.m_playerThornDamage = t_character.ThornDamage;
            t_playerInfo.m_playerArmorBonusDamage = t_character.ArmorBonusDamage;
            t_playerInfo.m_playerHalfLifeBonusDamage = t_character.HalfLifeBonusDamage;
            t_playerInfo.m_playerSkinColorID = ObjectList.Instance.TexturePainter.SkinColorID;
            t_playerInfo.m_playerSlashThrowUpgrade = t_character.SlashThrowUpgrade;
            t_playerInfo.m_playerStabUpgrade = t_character.StabUpgrade;
            t_playerInfo.m_playerSpecialAttackUpgrade = t_character.SpecialAttackUpgrade;
            t_playerInfo.m_tutorialCompletionState = t_mainManager.TutorialCompletionState;
            t_playerInfo.m_blacksmithChallengeWins = t_mainManager.BlacksmithChallengeWins;

            // One entry per slot (0 armor, 1 helmet, 2 shield, 3 weapon): 1 when the slot is
            // taken, and the name of the item in it.
            for (int i = 0; i < t_equipmentManager.EquippedGearNames.Count; i++)
            {
                t_playerInfo.m_playerEquippedGearStatus.Add(t_equipmentManager.EquipmentSlotsStatus[i] ? 1 : 0);
                t_playerInfo.m_playerEquippedGearNames.Add(t_equipmentManager.EquippedGearNames[i]);
            }

            // One entry per item of AllGameEquipment, in its order: 1 when the player owns it,
            // and its quality. An item without Armor is a Weapon, as the shop sorts them.
            for (int i = 0; i < ObjectList.Instance.AllGameEquipment.Count; i++)
            {
                GameObject t_gear = ObjectList.Instance.AllGameEquipment[i];

                t_playerInfo.m_playerOwnedEquipmentStatus.Add(ObjectList.Instance.ShopManager.CheckOwnedStatus(i) ? 1 : 0);

                if (t_gear.GetComponent<Armor>())
                {
                    t_playerInfo.m_playerOwnedEquipmentQuality.Add(t_gear.GetComponent<Armor>().ArmorQuality);
                }
                else
                {
                    t_playerInfo.m_playerOwnedEquipmentQuality.Add(t_gear.GetComponent<Weapon>().WeaponQuality);
                }
            }

            // Item names follow the language, so the names above are in this one.
            t_playerInfo.m_savedEquipmentLanguageID = (int)ObjectList.Instance.TranslationManager.CurrentLanguage;

            PlayerPrefs t_playerPrefs = new PlayerPrefs();

            t_playerPrefs.m_playerClass = (int)m_currentHeroClass;
            // The settings are kept as MainManager holds them: 1 is on for sound, music and auto
            // target, and 1 is the second camera view.
            t_playerPrefs.m_gameSoundStatus = t_mainManager.GameSoundStatus;
            t_playerPrefs.m_gameMusicStatus = t_mainManager.GameMusicStatus;
            t_playerPrefs.m_currentLanguageID = (int)ObjectList.Instance.TranslationManager.CurrentLanguage;
            t_playerPrefs.m_combatViewID = t_mainManager.CombatCameraView;
            t_playerPrefs.m_autoTargetStatus = t_mainManager.AutoTargetStatus;

            File.WriteAllText(Application.persistentDataPath + "/game.dat", JsonUtility.ToJson(t_playerInfo));
            File.WriteAllText(Application.persistentDataPath + "/game2.dat", JsonUtility.ToJson(t_playerPrefs));
        }

        /// <summary>
        /// Reads whichever of the two files exists and restores the game from it: the class first,
        /// then the progress, stats, potions, city, name and gear, then the language and settings,
        /// and last the hero's skin and painted face.
        /// </summary>
        public void Load()
        {
            PlayerInfo t_playerInfo = null;
            PlayerPrefs t_playerPrefs = null;

            if (File.Exists(Application.persistentDataPath + "/game.dat"))
            {
                t_playerInfo = JsonUtility.FromJson<PlayerInfo>(File.ReadAllText(Application.persistentDataPath + "/game.dat"));
            }

            if (File.Exists(Application.persistentDataPath + "/game2.dat"))
            {
                t_playerPrefs = JsonUtility.FromJson<PlayerPrefs>(File.ReadAllText(Application.persistentDataPath + "/game2.dat"));
            }

            m_isLoading = true;

            // The class comes first: the name label, the gear and the face file read it.
            if (t_playerPrefs != null)
            {
                m_currentHeroClass = (e_HEROCLASS)t_playerPrefs.m_playerClass;
            }

            if (t_playerInfo != null)
            {
                // In UpdateGeneralInfo's index order. It does not read index 11, which stays 0.
                int[] t_generalInfo = new int[19];
                t_generalInfo[0] = t_playerInfo.m_playerCombatWonCity1;
                t_generalInfo[1] = t_playerInfo.m_playerCombatWonCity2;
                t_generalInfo[2] = t_playerInfo.m_playerCombatWonCity3;
                t_generalInfo[3] = t_playerInfo.m_playerCombatLost;
                t_generalInfo[4] = t_playerInfo.m_playerGoldAmount;
                t_generalInfo[5] = t_playerInfo.m_firstTournamentWins;
                t_generalInfo[6] = t_playerInfo.m_secondTournamentWins;
                t_generalInfo[7] = t_playerInfo.m_thirdTournamentWins;
                t_generalInfo[8] = t_playerInfo.m_firstCityChampionWins;
                t_generalInfo[9] = t_playerInfo.m_secondCityChampionWins;
                t_generalInfo[10] = t_playerInfo.m_thirdCityChampionWins;
                t_generalInfo[12] = t_playerInfo.m_currentLevel;
                t_generalInfo[13] = t_playerInfo.m_currentEXPGained;
                t_generalInfo[14] = t_playerInfo.m_expRequiredToLevel;
                t_generalInfo[15] = t_playerInfo.m_talentPointsAvailable;
                t_generalInfo[16] = t_playerInfo.m_statsPointsAvailable;
                t_generalInfo[17] = t_playerInfo.m_tutorialCompletionState;
                t_generalInfo[18] = t_playerInfo.m_blacksmithChallengeWins;
                ObjectList.Instance.MainManager.UpdateGeneralInfo(t_generalInfo);

                // In STATPLACE order; UpdateCharacterStats is private, so it is reached by name.
                int[] t_stats = new int[(int)STATPLACE.SPECIALATTACKUPGRADE + 1];
                t_stats[(int)STATPLACE.VITALITY] = t_playerInfo.m_playerVitality;
                t_stats[(int)STATPLACE.ENDURANCE] = t_playerInfo.m_playerEndurance;
                t_stats[(int)STATPLACE.STRENGTH] = t_playerInfo.m_playerStrength;
                t_stats[(int)STATPLACE.AGILITY] = t_playerInfo.m_playerAgility;
                t_stats[(int)STATPLACE.CRITICALCHANCE] = t_playerInfo.m_playerCriticalChance;
                t_stats[(int)STATPLACE.LIFESTEAL] = t_playerInfo.m_playerLifeSteal;
                t_stats[(int)STATPLACE.STABBONUSDAMAGE] = t_playerInfo.m_playerStabBonusDamage;
                t_stats[(int)STATPLACE.SLASHTHROWBONUSDAMAGE] = t_playerInfo.m_playerSlashThrowBonusDamage;
                t_stats[(int)STATPLACE.DODGECHANCE] = t_playerInfo.m_playerDodgeChance;
                t_stats[(int)STATPLACE.THORNDAMAGE] = t_playerInfo.m_playerThornDamage;
                t_stats[(int)STATPLACE.ARMORBONUSDAMAGE] = t_playerInfo.m_playerArmorBonusDamage;
                t_stats[(int)STATPLACE.HALFLIFEBONUSDAMAGE] = t_playerInfo.m_playerHalfLifeBonusDamage;
                t_stats[(int)STATPLACE.TALENTPOINTSSPENT] = t_playerInfo.m_talentPointsSpent;
                t_stats[(int)STATPLACE.STABUPGRADE] = t_playerInfo.m_playerStabUpgrade;
                t_stats[(int)STATPLACE.SLASHTHROWUPGRADE] = t_playerInfo.m_playerSlashThrowUpgrade;
                t_stats[(int)STATPLACE.SPECIALATTACKUPGRADE] = t_playerInfo.m_playerSpecialAttackUpgrade;
                ObjectList.Instance.Character.SendMessage("UpdateCharacterStats", t_stats);

                ObjectList.Instance.AlchimistMenu.UpdatePotionsInventory(new int[] { t_playerInfo.m_healthPotions, t_playerInfo.m_staminaPotions });

                // After the general info, since the second and third cities open on the
                // tournament wins. No travel gold is charged while loading.
                ObjectList.Instance.WorldMapManager.ChangeCity(t_playerInfo.m_playerCurrentCityLocation);

                // After the general info, since the label shows the level.
                ObjectList.Instance.Character.ChangePlayerName(t_playerInfo.m_playerName);

                // The gear: every item goes back to the shop, then each item saved as owned is
                // owned again, every item gets its saved quality, and the item named in each taken
                // slot is equipped there, put on the player and shown.
                EquipmentManager t_equipmentManager = ObjectList.Instance.EquipmentManager;

                // The game starts with whatever gear the scene had registered; none of it stays.
                t_equipmentManager.ReturnEquipmentToShop();

                // The saved names are in the saved language; the name lists run parallel to
                // AllGameEquipment whatever the items are called now.
                List<string> t_savedNames = ObjectList.Instance.TranslationManager.EquipmentNamesFrench;
                if (t_playerInfo.m_savedEquipmentLanguageID == (int)e_Languages.ENGLISH)
                {
                    t_savedNames = ObjectList.Instance.TranslationManager.EquipmentNamesEnglish;
                }

                // The saved lists run parallel to AllGameEquipment, as Save wrote them.
                for (int i = 0; i < ObjectList.Instance.AllGameEquipment.Count; i++)
                {
                    GameObject t_gear = ObjectList.Instance.AllGameEquipment[i];

                    // Ownership goes by name, so an item whose name is already owned is not added
                    // twice.
                    if (t_playerInfo.m_playerOwnedEquipmentStatus[i] == 1 && !ObjectList.Instance.ShopManager.CheckOwnedStatus(i))
                    {
                        ObjectList.Instance.PlayerOwnedEquipment.Add(t_gear);
                    }

                    // SendMessage does not reach an inactive object, so an inactive item is
                    // switched on for the message only, as RewardManager does.
                    bool t_wasActive = t_gear.activeInHierarchy;
                    if (!t_wasActive)
                    {
                        t_gear.SetActive(true);
                    }

                    if (t_gear.GetComponent<Armor>())
                    {
                        t_gear.SendMessage("UpdateArmorQuality", t_playerInfo.m_playerOwnedEquipmentQuality[i]);
                    }
                    else
                    {
                        t_gear.SendMessage("UpdateWeaponQuality", t_playerInfo.m_playerOwnedEquipmentQuality[i]);
                    }

                    if (!t_wasActive)
                    {
                        t_gear.SetActive(false);
                    }

                    // Equipped as the shop's EquipGear does: into the list, then the slot settles.
                    for (int t_slot = 0; t_slot < t_playerInfo.m_playerEquippedGearNames.Count; t_slot++)
                    {
                        if (t_playerInfo.m_playerEquippedGearStatus[t_slot] == 1 && t_playerInfo.m_playerEquippedGearNames[t_slot] == t_savedNames[i])
                        {
                            t_equipmentManager.EquippedGear.Add(t_gear);
                            t_equipmentManager.CheckEquipmentStatus(t_slot);

                            if (t_slot == 3)
                            {
                                ObjectList.Instance.Character.SendMessage("UpdateWeaponSubType", t_gear.GetComponent<Weapon>().WeaponSubType);
                            }
                        }
                    }
                }

                // The gear goes on the player's body at the end of the frame, as when the shop
                // closes, and is shown, as the hero stands in the main menu.
                StartCoroutine(t_equipmentManager.PositionGear(false));
                t_equipmentManager.ShowGear();
            }

            if (t_playerPrefs != null)
            {
                // After the name, level and gear, which the language change writes out in the
                // new language.
                if (t_playerPrefs.m_currentLanguageID == (int)e_Languages.ENGLISH)
                {
                    ObjectList.Instance.TranslationManager.ChangeToEnglishText(true);
                }
                else
                {
                    ObjectList.Instance.TranslationManager.ChangeToFrenchText(true);
                }

                // Each toggle is set as saved, then ToggleSettings applies it as a tap would.
                ObjectList.Instance.SoundToggle.isOn = t_playerPrefs.m_gameSoundStatus == 1;
                ObjectList.Instance.MainManager.ToggleSettings(0);
                ObjectList.Instance.MusicToggle.isOn = t_playerPrefs.m_gameMusicStatus == 1;
                ObjectList.Instance.MainManager.ToggleSettings(1);
                ObjectList.Instance.ViewToggle.isOn = t_playerPrefs.m_combatViewID == 1;
                ObjectList.Instance.MainManager.ToggleSettings(2);
                ObjectList.Instance.AutoTargetToggle.isOn = t_playerPrefs.m_autoTargetStatus == 1;
                ObjectList.Instance.MainManager.ToggleSettings(3);
            }

            m_isLoading = false;

            // The look comes last, and does not read IsLoading: the saved skin, then over it the
            // face painted and saved for this class, if there is one.
            if (t_playerInfo != null)
            {
                ObjectList.Instance.TexturePainter.ChangeSkinColor(t_playerInfo.m_playerSkinColorID);
                ObjectList.Instance.TexturePainter.LoadTexture((int)m_currentHeroClass);
            }
        }

        /// <summary>
        /// Starts a fresh save for the current class: the progress, stats, talents, potions,
        /// equipment quality and city go back to a new hero's values, through the same receivers
        /// as Load. The name, skin and gear are reset by CustomizationMenu, which calls this, and
        /// the settings stay. Nothing is written here; the next Save writes the new game.
        /// </summary>
        public void NewGame()
        {
            m_isLoading = true;

            // MainManager._Start's baseline: all counters 0, level 1, and the EXP for level 2 by
            // the formula of _Start and ExpGainedEvent, 25 * level * (level + 1).
            int[] t_generalInfo = new int[19];
            t_generalInfo[12] = 1;
            t_generalInfo[14] = 25 * 1 * (1 + 1);
            ObjectList.Instance.MainManager.UpdateGeneralInfo(t_generalInfo);

            // A fresh character's 4 in each stat, as _StartCharacter gives, and no talents or
            // upgrades.
            int[] t_stats = new int[(int)STATPLACE.SPECIALATTACKUPGRADE + 1];
            t_stats[(int)STATPLACE.VITALITY] = 4;
            t_stats[(int)STATPLACE.ENDURANCE] = 4;
            t_stats[(int)STATPLACE.STRENGTH] = 4;
            t_stats[(int)STATPLACE.AGILITY] = 4;
            ObjectList.Instance.Character.SendMessage("UpdateCharacterStats", t_stats);

            ObjectList.Instance.AlchimistMenu.UpdatePotionsInventory(new int[2]);

            // The blacksmith's upgrades go with the old hero.
            ObjectList.Instance.ShopManager.ResetAllEquipmentQuality();

            ObjectList.Instance.WorldMapManager.ChangeCity((int)e_CITIES.CITY1);

            m_isLoading = false;
        }

        /// <summary>
        /// The hero's class, from the save; GLADIATOR until one is loaded.
        /// </summary>
        public e_HEROCLASS CurrentHeroClass
        {
            get { return m_currentHeroClass; }
        }

        /// <summary>
        /// True while Load or NewGame hands values to the receivers.
        /// </summary>
        public bool IsLoading
        {
            get { return m_isLoading; }
        }

        /// <summary>
        /// True while a class is only being previewed; saving is then skipped by the callers.
        /// </summary>
        public bool IsPreviewingClass
        {
            get { return m_isPreviewingClass; }
        }
    }
}
