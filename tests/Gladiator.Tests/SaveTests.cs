/*
 * Checks saving, loading and the new-game reset against data folders the tests write themselves.
 * WriteSave puts a level 7 Spartan into game.dat, a PlayerInfo, and the class and settings into
 * game2.dat, both as JSON through JsonUtility. BootWithGear boots the game on that folder with
 * three wooden items already placed under the equipment parent. The tests change some state, then
 * save or start a new game, boot again and compare each saved figure and where the gear sits. The
 * order of the three items matters, because the save's owned-equipment lists and the assertions
 * both index AllGameEquipment by the same positions.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using System.IO;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class SaveTests
    {
        [Fact]
        public void ASavedGameStartsAgainAsThePlayerLeftIt()
        {
            // The save is in English; switching to French and muting music before saving checks
            // that the language and the settings are written too.
            string l_path = WriteSave();
            ObjectList l_list = BootWithGear(l_path);
            l_list.TranslationManager.ChangeToFrenchText(false);
            l_list.MusicToggle.isOn = false;
            l_list.MainManager.ToggleSettings(1);
            l_list.SaveManager.Save();

            l_list = BootWithGear(l_path);
            MainManager l_main = l_list.MainManager;
            // The figures from WriteSave come back unchanged: gold, level, experience, experience
            // needed for the next level, stat points and talent points.
            Assert.Equal(new[] { 1234, 7, 300, 1400, 5, 2 }, new[] { l_main.GoldAmount, l_main.CurrentLevel, l_main.CurrentEXPGained, l_main.EXPRequiredToLevel, l_main.StatsPointsAvailable, l_main.TalentPointsAvailable });
            Assert.Equal(new[] { 10, 9, 8, 7, 2, 1, 4, 1 }, new[] { l_list.Character.Vitality, l_list.Character.Endurance, l_list.Character.Strength, l_list.Character.Agility, l_list.Character.CriticalChance, l_list.Character.LifeSteal, l_list.Character.TalentPointsSpent, l_list.Character.StabUpgrade });
            Assert.Equal(new[] { 3, 2 }, new[] { l_list.AlchimistMenu.HealthPotions, l_list.AlchimistMenu.StaminaPotions });
            Assert.Equal(e_CITIES.CITY2, l_list.WorldMapManager.CurrentCityLocation);
            Assert.Equal(e_HEROCLASS.SPARTAN, l_list.SaveManager.CurrentHeroClass);
            Assert.Equal(e_Languages.FRENCH, l_list.TranslationManager.CurrentLanguage);
            // The name label shows level 7 from the save, written in French.
            Assert.Equal("Spartacus (Niveau 7)", l_list.NameLevelText.text);
            // Music is 0 because it was muted before saving, while sound, view and auto target
            // keep WriteSave's values.
            Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { l_main.GameSoundStatus, l_main.GameMusicStatus, l_main.CombatCameraView, l_main.AutoTargetStatus });
            Assert.Equal(0f, l_list.MusicAudioSource.volume);
            // The items are named in French now; the save matched them by their French names.
            Assert.Equal(new[] { "Armure en bois", "", "", "Lance en bois" }, l_list.EquipmentManager.EquippedGearNames);
            Assert.Equal(3, l_list.PlayerOwnedEquipment.Count);
            // The qualities follow AllGameEquipment order (sword 1, spear 2, armor 3), as in
            // m_playerOwnedEquipmentQuality.
            Assert.Equal(new[] { 1, 2, 3 }, new[] { l_list.AllGameEquipment[0].GetComponent<Weapon>().WeaponQuality, l_list.AllGameEquipment[1].GetComponent<Weapon>().WeaponQuality, l_list.AllGameEquipment[2].GetComponent<Armor>().ArmorQuality });
            Assert.Equal(e_WEAPONSUBTYPE.SPEAR, l_list.Character.WeaponSubType);
            // The spear, equipped in slot 3, sits under EquipmentPos[3] and is shown, and the
            // character's weapon subtype is spear.
            Assert.Same(l_list.EquipmentManager.EquipmentPos[3], l_list.AllGameEquipment[1].transform.parent);
            Assert.True(l_list.AllGameEquipment[1].activeSelf);
        }

        [Fact]
        public void ASavedSkinComesBackOnLoadAndStaysInTheNextSave()
        {
            // Boots without a path and creates a hero through the customization steps. The reboot
            // below reads GameBoot.DataPath, so creation must have saved there.
            ObjectList l_list = GameBoot.Boot();
            // Skin colour 3 is chosen and the name filled in before SaveStep stores the new hero.
            l_list.TexturePainter.ChangeSkinColor(3);
            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            l_list.CustomizationManager.CustomizationMenu(false);

            l_list = GameBoot.Boot(GameBoot.DataPath);
            // The face that creation saved is painted back over the skin.
            Assert.Equal(3, l_list.TexturePainter.SkinColorID);
            Assert.False(l_list.TexturePainter.CheckIfHasSkin());
            l_list.SaveManager.Save();
            // The next save writes the loaded skin colour 3 back into game.dat, which is read here
            // with JsonUtility.
            Assert.Equal(3, JsonUtility.FromJson<PlayerInfo>(File.ReadAllText(GameBoot.DataPath + "/game.dat")).m_playerSkinColorID);
        }

        [Fact]
        public void NewGameResetsTheProgressAndGivesTheClassStartingGear()
        {
            // The last hero fought with the sword.
            string l_path = WriteSave();
            // Edits the save through PlayerInfo so that the equipped weapon is the sword instead
            // of the spear.
            PlayerInfo l_save = JsonUtility.FromJson<PlayerInfo>(File.ReadAllText(l_path + "/game.dat"));
            l_save.m_playerEquippedGearNames[3] = "Wooden Sword";
            File.WriteAllText(l_path + "/game.dat", JsonUtility.ToJson(l_save));
            ObjectList l_list = BootWithGear(l_path);
            Assert.Same(l_list.EquipmentManager.EquipmentPos[3], l_list.AllGameEquipment[0].transform.parent);
            // The blacksmith made it rare.
            l_list.AllGameEquipment[0].SendMessage("UpdateWeaponQuality", 2);
            // CustomizationMenu(true) starts the new game, whereas the skin test passes false
            // after creating a hero.
            l_list.CustomizationManager.CustomizationMenu(true);

            MainManager l_main = l_list.MainManager;
            // Progress returns to its starting values: no gold, no tournament wins, level 1 with 0
            // of 50 experience, and no points.
            Assert.Equal(new[] { 0, 0, 1, 0, 50, 0, 0 }, new[] { l_main.GoldAmount, l_main.FirstTournamentWins, l_main.CurrentLevel, l_main.CurrentEXPGained, l_main.EXPRequiredToLevel, l_main.StatsPointsAvailable, l_main.TalentPointsAvailable });
            // Each of the four main stats restarts at 4, and the other stats at 0.
            Assert.Equal(new[] { 4, 4, 4, 4, 0, 0, 0, 0 }, new[] { l_list.Character.Vitality, l_list.Character.Endurance, l_list.Character.Strength, l_list.Character.Agility, l_list.Character.CriticalChance, l_list.Character.LifeSteal, l_list.Character.TalentPointsSpent, l_list.Character.StabUpgrade });
            Assert.Equal(new[] { 0, 0 }, new[] { l_list.AlchimistMenu.HealthPotions, l_list.AlchimistMenu.StaminaPotions });
            Assert.Equal(e_CITIES.CITY1, l_list.WorldMapManager.CurrentCityLocation);
            // IsLoading is false and the name field is cleared, ready for a new hero.
            Assert.False(l_list.SaveManager.IsLoading);
            Assert.Equal(string.Empty, l_list.NameInput.text);
            // The saved Spartan's starting gear: the first armor and the first spear.
            Assert.Equal(new[] { "Wooden Armor", "", "", "Wooden Spear" }, l_list.EquipmentManager.EquippedGearNames);
            // The owned list is exactly the armor and then the spear, AllGameEquipment[2] and [1],
            // and the sword is dropped.
            Assert.Equal(new[] { l_list.AllGameEquipment[2], l_list.AllGameEquipment[1] }, l_list.PlayerOwnedEquipment);
            // The sword is moved back under AllGameEquipmentParent, and its quality, raised to 2
            // above, is 0 again.
            Assert.Same(l_list.AllGameEquipmentParent, l_list.AllGameEquipment[0].transform.parent);
            Assert.Same(l_list.EquipmentManager.EquipmentPos[3], l_list.AllGameEquipment[1].transform.parent);
            Assert.Equal(0, l_list.AllGameEquipment[0].GetComponent<Weapon>().WeaponQuality);
        }

        // game.dat holds the progress and gear, game2.dat the class and settings; either alone loads.
        [Theory]
        [InlineData("/game.dat", 0, e_HEROCLASS.SPARTAN, 1)]
        [InlineData("/game2.dat", 1234, e_HEROCLASS.GLADIATOR, 0)]
        public void EitherFileAloneLoadsWhatItHolds(string p_missingFile, int p_gold, e_HEROCLASS p_class, int p_autoTarget)
        {
            string l_path = WriteSave();
            // Deletes one of the two files. Without game.dat the gold is 0, while class and auto
            // target still come from game2.dat. Without game2.dat the gold of 1234 loads, while
            // class and auto target fall back to GLADIATOR and 0.
            File.Delete(l_path + p_missingFile);
            ObjectList l_list = BootWithGear(l_path);

            // With either file missing, the game still goes to the main menu and not to character
            // creation.
            Assert.False(l_list.CharacterCustomizationCanvas.gameObject.activeInHierarchy);
            Assert.True(l_list.MainMenuImage.gameObject.activeInHierarchy);
            Assert.Equal(p_gold, l_list.MainManager.GoldAmount);
            Assert.Equal(p_class, l_list.SaveManager.CurrentHeroClass);
            Assert.Equal(p_autoTarget, l_list.MainManager.AutoTargetStatus);
        }

        /// <summary>
        /// Writes, in a new data folder, the save of a level 7 Spartan in the second city, in
        /// English, who owns the wooden sword, spear and armor (qualities 1, 2, 3) and wears the
        /// armor and the spear. Returns the folder.
        /// </summary>
        private static string WriteSave()
        {
            // Directory.CreateTempSubdirectory gives each call its own folder, so the tests do not
            // read each other's saves.
            string l_path = Directory.CreateTempSubdirectory("gladiator").FullName;
            // Initializers such as m_playerEquippedGearStatus = { 1, 0, 0, 1 } call Add on lists
            // PlayerInfo already holds rather than assigning new lists.
            PlayerInfo l_info = new PlayerInfo
            {
                m_playerName = "Spartacus",
                m_playerCombatWonCity1 = 12,
                m_playerCombatLost = 3,
                m_playerGoldAmount = 1234,
                m_firstTournamentWins = 1,
                m_currentLevel = 7,
                m_currentEXPGained = 300,
                m_expRequiredToLevel = 1400,
                m_talentPointsAvailable = 2,
                m_talentPointsSpent = 4,
                m_statsPointsAvailable = 5,
                m_healthPotions = 3,
                m_staminaPotions = 2,
                m_playerVitality = 10,
                m_playerEndurance = 9,
                m_playerStrength = 8,
                m_playerAgility = 7,
                m_playerCriticalChance = 2,
                m_playerLifeSteal = 1,
                m_playerStabUpgrade = 1,
                m_playerCurrentCityLocation = (int)e_CITIES.CITY2,
                m_playerEquippedGearStatus = { 1, 0, 0, 1 },
                m_playerEquippedGearNames = { "Wooden Armor", "", "", "Wooden Spear" },
                m_playerOwnedEquipmentStatus = { 1, 1, 1 },
                m_playerOwnedEquipmentQuality = { 1, 2, 3 },
                m_savedEquipmentLanguageID = (int)e_Languages.ENGLISH
            };
            // The type is named in full because UnityEngine also has a PlayerPrefs type and both
            // namespaces are imported.
            GladiatorGame.Manager.PlayerPrefs l_prefs = new GladiatorGame.Manager.PlayerPrefs
            {
                m_playerClass = (int)e_HEROCLASS.SPARTAN,
                m_gameSoundStatus = 1,
                m_gameMusicStatus = 1,
                m_currentLanguageID = (int)e_Languages.ENGLISH,
                m_combatViewID = 1,
                m_autoTargetStatus = 1
            };
            // JsonUtility.ToJson writes both files as JSON, the form the game reads back on boot.
            File.WriteAllText(l_path + "/game.dat", JsonUtility.ToJson(l_info));
            File.WriteAllText(l_path + "/game2.dat", JsonUtility.ToJson(l_prefs));
            return l_path;
        }

        /// <summary>
        /// Boots on the data folder p_path with the three items the scene holds first under the
        /// equipment parent, in the order of the French name list: the wooden sword, spear and
        /// armor. The blank scene lacks them; they are there before the first frame, as in a
        /// scene, so their Start runs before the shop lists them and hides them.
        /// </summary>
        private static ObjectList BootWithGear(string p_path)
        {
            // Building the sword, the spear and then the armor gives them indices 0, 1 and 2 in
            // AllGameEquipment, which the tests and the save's quality list rely on.
            return GameBoot.Boot(p_path, 3.0f, l_root =>
            {
                Transform l_parent = GameBoot.EquipmentParent(l_root);
                GameBoot.MakeWeapon(l_parent, "Wooden Sword", e_WEAPONSUBTYPE.SWORD, 1);
                GameBoot.MakeWeapon(l_parent, "Wooden Spear", e_WEAPONSUBTYPE.SPEAR, 1);
                GameBoot.MakeArmor(l_parent, "Wooden Armor", e_ARMORTYPE.ARMOR, e_ARMORTIER.Set01, 1);
            });
        }
    }
}
