/*
 * Switches the game's user-interface text between English and French, reaching every widget
 * through the shared ObjectList.Instance registry. ChangeToEnglishText and ChangeToFrenchText each
 * store the chosen language and overwrite the fixed labels with hard-coded strings. They then call
 * UpdateEquipmentNamesQualityLanguage, which renames every equipment GameObject from a
 * per-language name list and asks it to refresh its quality label. After that the achievements
 * manager relabels its texts, and the game saves unless it is loading or previewing. Both methods
 * do nothing while combat is running, and the French list is built in Start, so a switch must not
 * run before that.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Manager
{
	/// <summary>
	/// Manages the change of languages in the game.
	/// </summary>
	public class TranslationManager : MonoBehaviour
    {
        /// <summary>
        /// Language most recently applied by ChangeToEnglishText or ChangeToFrenchText.
        /// UpdateEquipmentNamesQualityLanguage uses it to pick a name list, and CurrentLanguage
        /// exposes it. Until one of those methods runs, it holds the enum's default value.
        /// </summary>
        private e_Languages m_currentLanguage;

        /// <summary>
        /// English display names, read by index in parallel with
        /// ObjectList.Instance.AllGameEquipment, so entry i names equipment object i. Nothing in
        /// this class adds to it, and EquipmentNamesEnglish exposes it by reference. It must hold
        /// at least AllGameEquipment.Count entries before an English switch, or the list indexer
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private List<string> m_equipmentNamesEnglish = new List<string>();
        /// <summary>
        /// French display names, filled with 66 entries by CreateFrenchEquipmentNamesList in the
        /// same order as AllGameEquipment. Entry i renames equipment object i whenever French is
        /// applied.
        /// </summary>
        private List<string> m_equipmentNamesFrench = new List<string>();

        /// <summary>
        /// Unity calls Start once, before this component's first Update, so the French names exist
        /// for any switch made after that point. A switch triggered earlier, for example from
        /// another object's Awake, would index an empty list.
        /// </summary>
        void Start()
        {
            // Only the French list is built here; the English list gets no entries from this
            // class.
            CreateFrenchEquipmentNamesList();
        }

        /// <summary>
        /// Applies the English UI text. When p_isLoading is true (the language is being restored
        /// during a load), it writes the name/level header even if the main menu image is hidden,
        /// and it skips the save at the end.
        /// </summary>
        public void ChangeToEnglishText(bool p_isLoading)
        {
            // During combat the whole call is ignored: the stored language, every label, the
            // equipment names and the save all stay as they were.
            if (!ObjectList.Instance.MainManager.CombatIsOn)
            {
                // Set before any label or equipment work, because
                // UpdateEquipmentNamesQualityLanguage reads this field to choose which name list
                // to apply.
                m_currentLanguage = e_Languages.ENGLISH;

                // The header combining the hero's name and level is refreshed only when the main
                // menu image is active in the hierarchy, or while loading. Otherwise it keeps its
                // previous text until a later switch meets one of those conditions.
                if (ObjectList.Instance.MainMenuImage.gameObject.activeInHierarchy || p_isLoading)
                {
                    // Built by concatenation: a level-3 hero produces its name followed by "
                    // (Level 3)".
                    ObjectList.Instance.NameLevelText.text = ObjectList.Instance.Character.Name + " (Level " + ObjectList.Instance.MainManager.CurrentLevel + ")";
                }

                // Unlike the header, this label is rewritten on every switch; with CurrentLevel 3
                // it reads "Level (3)".
                ObjectList.Instance.LevelText.text = "Level (" + ObjectList.Instance.MainManager.CurrentLevel + ")";

                // From here to the combat-type labels, each assignment is a fixed string.
                // ChangeToFrenchText writes the same targets in the same order. A label added to
                // only one method keeps the previous language's text after switching to the other.
                ObjectList.Instance.PlayButtonText.text = "PLAY";
                ObjectList.Instance.NewGameButtonText.text = "NEW GAME";
                ObjectList.Instance.CreditsButtonText.text = "CREDITS";
                ObjectList.Instance.SettingsButtonText.text = "SETTINGS";
                ObjectList.Instance.QuitButtonText.text = "QUIT";

                ObjectList.Instance.MainMenuOptionsText.text = "Return to Main Menu";
                ObjectList.Instance.QuitGameOptionsText.text = "Quit Game";
                ObjectList.Instance.CloseOptionsText.text = "Close";
                ObjectList.Instance.SoundOptionsText.text = "Sound";
                ObjectList.Instance.AchievementsButtonText.text = "Achievements";
                ObjectList.Instance.MusicOptionsText.text = "Music";
                ObjectList.Instance.LanguagesOptionsText.text = "Language";
                ObjectList.Instance.TopViewText.text = "Top view";
                ObjectList.Instance.CloseViewText.text = "Closer view";
                ObjectList.Instance.AutoTargetText.text = "Auto Target";
                ObjectList.Instance.ReturnConfirmationYesText.text = "Yes";
                ObjectList.Instance.ReturnConfirmationNoText.text = "No";
                // Confirmation prompts like this one have their Yes and No button labels set
                // separately, right after the question.
                ObjectList.Instance.ExitConfirmationText.text = "Are you sure you want to quit playing?";
                ObjectList.Instance.ExitConfirmationYesText.text = "Yes";
                ObjectList.Instance.ExitConfirmationNoText.text = "No";

                ObjectList.Instance.ArenaBannerText.text = "ARENA";
                ObjectList.Instance.AlchemistBannerText.text = "ALCHEMIST";
                ObjectList.Instance.DefeatBannerText.text = "DEFEAT!";
                ObjectList.Instance.LootboxBannerText.text = "LOOTBOX";
                ObjectList.Instance.OptionsBannerText.text = "SETTINGS";
                ObjectList.Instance.TrainingBannerText.text = "TRAINING";
                ObjectList.Instance.VictoryBannerText.text = "VICTORY!";
                ObjectList.Instance.WelcomeBannerText.text = "WELCOME!";

                // Labels for the hero customisation screen, including the prompt shown when the
                // skin color or name is missing and the confirmation before clearing all painting.
                ObjectList.Instance.SaveCustoText.text = "Save";
                ObjectList.Instance.ClearCustoText.text = "Clear";
                ObjectList.Instance.UndoCustoText.text = "Undo";
                ObjectList.Instance.DoneCustoText.text = "Done";
                ObjectList.Instance.SkinColorsTitleText.text = "Skin Color and Name selection";
                ObjectList.Instance.BrushSizeText.text = "Brush Size";
                ObjectList.Instance.BrushTypesText.text = "Brush Types";
                ObjectList.Instance.BrushColorText.text = "Brush Color";
                ObjectList.Instance.HeroNameTitleText.text = "Hero's Name";
                ObjectList.Instance.EmptySelectionCustoText.text = "Please select a skin color and enter your hero's name.";
                ObjectList.Instance.EmptySelectionCloseText.text = "Close";
                ObjectList.Instance.ClearConfirmationText.text = "Are you sure you want to remove all painting done on your hero?";
                ObjectList.Instance.ClearConfirmationYesText.text = "Yes";
                ObjectList.Instance.ClearConfirmationNoText.text = "No";

                // Equipment shop slot names and buttons; these are static labels, separate from
                // the per-item names that UpdateEquipmentNamesQualityLanguage changes.
                ObjectList.Instance.SelectArmorText.text = "Armor";
                ObjectList.Instance.SelectHelmetText.text = "Helmet";
                ObjectList.Instance.SelectShieldText.text = "Shield";
                ObjectList.Instance.SelectWeaponText.text = "Weapon";
                ObjectList.Instance.EquipButtonText.text = "Equip";
                ObjectList.Instance.UnEquipButtonText.text = "UnEquip";
                ObjectList.Instance.ReturnShopButtonText.text = "Return";
                ObjectList.Instance.TryUpgradeButtonText.text = "Try";
                ObjectList.Instance.CancelUpgradeButtonText.text = "Cancel";
                ObjectList.Instance.CloseUpgradeInfoPanelText.text = "Close";

                ObjectList.Instance.CreditsTitleText.text = "Credits";
                // The newlines split the credits into role headings, each followed by a name, with
                // a blank line between groups.
                ObjectList.Instance.CreditsText.text = "Programming:\nSam Rivers\n\n3D Artist:\nRobin Hale\n\nUI Artist:\nCasey Morgan";
                ObjectList.Instance.CloseCreditsText.text = "Close";

                ObjectList.Instance.TutorialYesText.text = "Yes";
                ObjectList.Instance.TutorialNoText.text = "No";
                ObjectList.Instance.TutorialCloseText.text = "Close";
                ObjectList.Instance.TutorialPreviousText.text = "Previous";
                ObjectList.Instance.TutorialNextText.text = "Next";
                ObjectList.Instance.RewardVideoWatchText.text = "Watch video";
                ObjectList.Instance.RewardVideoNoText.text = "No thanks";
                ObjectList.Instance.RewardVideoCloseText.text = "Ok";

                // Battle selection title; the three combat-type labels at the end of this method
                // belong to the same menu flow.
                ObjectList.Instance.BattleMenuTitleText.text = "Please choose a battle!";
                ObjectList.Instance.BattleMenuCloseText.text = "Close";

                ObjectList.Instance.HealthPotionsText.text = "Health Potion";
                ObjectList.Instance.StaminaPotionsText.text = "Stamina Potion";
                ObjectList.Instance.CloseAlchemistText.text = "Close";

                ObjectList.Instance.WorldMapText.text = "World Map";
                ObjectList.Instance.GladiatorPeakText.text = "Gladiator Peak";
                ObjectList.Instance.ImperialCityText.text = "Imperial City";
                ObjectList.Instance.RoyalCapitalText.text = "Royal Capital";
                ObjectList.Instance.WorlMapCloseText.text = "Close";
                ObjectList.Instance.TravelText.text = "Travel";
                ObjectList.Instance.CloseTravelText.text = "Close";

                // The four stat names shown in training; the hero stats panel below uses its own
                // separate labels for totals and attack figures.
                ObjectList.Instance.TrainingVitalityText.text = "Vitality";
                ObjectList.Instance.TrainingEnduranceText.text = "Endurance";
                ObjectList.Instance.TrainingStrengthText.text = "Strength";
                ObjectList.Instance.TrainingAgilityText.text = "Agility";
                ObjectList.Instance.TrainingStatsButtonText.text = "Stats";
                ObjectList.Instance.CloseTrainingText.text = "Close";
                ObjectList.Instance.TrainingTalentsText.text = "Talents";

                ObjectList.Instance.TrainingHeroStatsTitleText.text = "Hero Stats";
                ObjectList.Instance.TrainingWithoutEquipmentText.text = "Without Equipment";
                ObjectList.Instance.TrainingWithEquipmentText.text = "With Equipment";
                ObjectList.Instance.TrainingTotalHealthText.text = "Total Health";
                ObjectList.Instance.TrainingTotalStaminaText.text = "Total Stamina";
                ObjectList.Instance.TrainingDPSText.text = "Damage per hit";
                ObjectList.Instance.TrainingAPSText.text = "Attacks per second";
                ObjectList.Instance.TrainingHeroStatsCloseText.text = "Close";

                ObjectList.Instance.TrainingTalentsTitleText.text = "Hero Talents";
                ObjectList.Instance.TrainingTalentsCloseButtonText.text = "Close";
                ObjectList.Instance.TrainingResetTalentsButtonText.text = "Reset Talents";
                ObjectList.Instance.TrainingResetTalentsConfirmationText.text = "Are you sure you want to reset all your talent points spent?";
                ObjectList.Instance.TrainingResetTalentsYesText.text = "Yes";
                ObjectList.Instance.TrainingResetTalentsNoText.text = "No";

                ObjectList.Instance.TrainingClearStatsCloseText.text = "Close";
                ObjectList.Instance.TrainingClearStatsYesText.text = "Yes";
                ObjectList.Instance.TrainingClearStatsNoText.text = "No";

                ObjectList.Instance.NewGameConfirmationText.text = "Are you sure you want to start a new game with this hero?";
                ObjectList.Instance.NewGameConfirmationYesText.text = "Yes";
                ObjectList.Instance.NewGameConfirmationNoText.text = "No";

                ObjectList.Instance.NormalCombatText.text = "Normal Combat";
                ObjectList.Instance.FreeForAllCombatText.text = "Free For All";
                ObjectList.Instance.ChallengeChampionText.text = "Challenge Arena Champion";
                
                // Equipment renaming runs after the plain labels and before the achievements
                // update. It also rebuilds the equipped-gear name list, which from then on
                // reflects the English names.
                UpdateEquipmentNamesQualityLanguage();
                // Achievement texts belong to AchievementsManager and are relabelled there, not
                // here.
                ObjectList.Instance.AchievementsManager.ChangeAchievementsLanguage();

                // Saving is skipped while loading and while SaveManager reports a class preview.
                // The language choice is therefore persisted only for a switch made outside both
                // states.
                if (!p_isLoading && !ObjectList.Instance.SaveManager.IsPreviewingClass)
                {
                    ObjectList.Instance.SaveManager.Save();
                }
            }
        }

        /// <summary>
        /// French counterpart of ChangeToEnglishText. It has the same combat guard, the same
        /// p_isLoading behaviour and the same order of steps; only the strings and the stored
        /// language differ.
        /// </summary>
        public void ChangeToFrenchText(bool p_isLoading)
        {
            if (!ObjectList.Instance.MainManager.CombatIsOn)
            {
                // As in the English path, this must come first because it is what makes
                // UpdateEquipmentNamesQualityLanguage read the French list.
                m_currentLanguage = e_Languages.FRENCH;

                if (ObjectList.Instance.MainMenuImage.gameObject.activeInHierarchy || p_isLoading)
                {
                    // Same concatenation with the French word: a level-3 hero produces its name
                    // followed by " (Niveau 3)".
                    ObjectList.Instance.NameLevelText.text = ObjectList.Instance.Character.Name + " (Niveau " + ObjectList.Instance.MainManager.CurrentLevel + ")";
                }

                // Rewritten on every switch, as in English; CurrentLevel 3 gives "Niveau (3)".
                ObjectList.Instance.LevelText.text = "Niveau (" + ObjectList.Instance.MainManager.CurrentLevel + ")";

                // The assignments below mirror ChangeToEnglishText target for target. A few
                // labels, such as one region name and "Talents", have identical text in both
                // languages.
                ObjectList.Instance.PlayButtonText.text = "JOUER";
                ObjectList.Instance.NewGameButtonText.text = "NOUVELLE PARTIE";
                ObjectList.Instance.CreditsButtonText.text = "CRÉDITS";
                ObjectList.Instance.SettingsButtonText.text = "OPTIONS";
                ObjectList.Instance.QuitButtonText.text = "QUITTER";

                ObjectList.Instance.MainMenuOptionsText.text = "Retourner au menu principal";
                ObjectList.Instance.QuitGameOptionsText.text = "Quitter le jeu";
                ObjectList.Instance.CloseOptionsText.text = "Fermer";
                ObjectList.Instance.SoundOptionsText.text = "Son";
                ObjectList.Instance.AchievementsButtonText.text = "Succès";
                ObjectList.Instance.MusicOptionsText.text = "Musique";
                ObjectList.Instance.LanguagesOptionsText.text = "Langage";
                ObjectList.Instance.TopViewText.text = "Vue de haut";
                ObjectList.Instance.CloseViewText.text = "Vue de proche";
                ObjectList.Instance.AutoTargetText.text = "Auto Focus";
                ObjectList.Instance.ReturnConfirmationYesText.text = "Oui";
                ObjectList.Instance.ReturnConfirmationNoText.text = "Non";
                ObjectList.Instance.ExitConfirmationText.text = "Êtes-vous sûr de vouloir quitter le jeu?";
                ObjectList.Instance.ExitConfirmationYesText.text = "Oui";
                ObjectList.Instance.ExitConfirmationNoText.text = "Non";

                ObjectList.Instance.ArenaBannerText.text = "ARÈNE";
                ObjectList.Instance.AlchemistBannerText.text = "ALCHIMISTE";
                ObjectList.Instance.DefeatBannerText.text = "DÉFAITE!";
                ObjectList.Instance.LootboxBannerText.text = "COFFRE";
                ObjectList.Instance.OptionsBannerText.text = "OPTIONS";
                ObjectList.Instance.TrainingBannerText.text = "ENTRAÎNEMENT";
                ObjectList.Instance.VictoryBannerText.text = "VICTOIRE!";
                ObjectList.Instance.WelcomeBannerText.text = "BIENVENUE!";

                ObjectList.Instance.SaveCustoText.text = "Suivant/ Enregistrer";
                ObjectList.Instance.ClearCustoText.text = "Effacer";
                ObjectList.Instance.UndoCustoText.text = "Annuler";
                ObjectList.Instance.DoneCustoText.text = "Fini";
                ObjectList.Instance.SkinColorsTitleText.text = "Sélection du nom et de la couleur de peau";
                ObjectList.Instance.BrushSizeText.text = "Taille du pinceau";
                ObjectList.Instance.BrushTypesText.text = "Types de pinceaux";
                ObjectList.Instance.BrushColorText.text = "Couleur du pinceau";
                ObjectList.Instance.HeroNameTitleText.text = "Nom du Héro";
                ObjectList.Instance.EmptySelectionCustoText.text = "Veuillez choisir une couleur de peau puis entrez le nom pour votre héro.";
                ObjectList.Instance.EmptySelectionCloseText.text = "Fermer";
                ObjectList.Instance.ClearConfirmationText.text = "Êtes-vous sûr de vouloir enlever toute la peinture sur votre héro?";
                ObjectList.Instance.ClearConfirmationYesText.text = "Oui";
                ObjectList.Instance.ClearConfirmationNoText.text = "Non";

                ObjectList.Instance.SelectArmorText.text = "Armure";
                ObjectList.Instance.SelectHelmetText.text = "Casque";
                ObjectList.Instance.SelectShieldText.text = "Bouclier";
                ObjectList.Instance.SelectWeaponText.text = "Arme";
                ObjectList.Instance.EquipButtonText.text = "Équipper";
                ObjectList.Instance.UnEquipButtonText.text = "Déséquipper";
                ObjectList.Instance.ReturnShopButtonText.text = "Retour";
                ObjectList.Instance.TryUpgradeButtonText.text = "Essayer";
                ObjectList.Instance.CancelUpgradeButtonText.text = "Annuler";
                ObjectList.Instance.CloseUpgradeInfoPanelText.text = "Fermer";

                ObjectList.Instance.CreditsTitleText.text = "Crédits";
                // Same layout as the English credits string, with translated role headings and the
                // same names.
                ObjectList.Instance.CreditsText.text = "Programmation:\nSam Rivers\n\nArtiste 3D:\nRobin Hale\n\nArtiste pour le UI:\nCasey Morgan";
                ObjectList.Instance.CloseCreditsText.text = "Fermer";

                ObjectList.Instance.TutorialYesText.text = "Oui";
                ObjectList.Instance.TutorialNoText.text = "Non";
                ObjectList.Instance.TutorialCloseText.text = "Fermer";
                ObjectList.Instance.TutorialPreviousText.text = "Précédent";
                ObjectList.Instance.TutorialNextText.text = "Suivant";
                ObjectList.Instance.RewardVideoWatchText.text = "Regarder la vidéo";
                ObjectList.Instance.RewardVideoNoText.text = "Non merci";
                ObjectList.Instance.RewardVideoCloseText.text = "D'accord";

                ObjectList.Instance.BattleMenuTitleText.text = "Veuillez choisir un combat!";
                ObjectList.Instance.BattleMenuCloseText.text = "Fermer";

                ObjectList.Instance.HealthPotionsText.text = "Potion de vie";
                ObjectList.Instance.StaminaPotionsText.text = "Potion énergisante";
                ObjectList.Instance.CloseAlchemistText.text = "Fermer";

                ObjectList.Instance.WorldMapText.text = "Carte du monde";
                // Left identical to the English value, so this label looks the same in either
                // language.
                ObjectList.Instance.GladiatorPeakText.text = "Gladiator Peak";
                ObjectList.Instance.ImperialCityText.text = "Cité Impériale";
                ObjectList.Instance.RoyalCapitalText.text = "Capitale Royale";
                ObjectList.Instance.WorlMapCloseText.text = "Fermer";
                ObjectList.Instance.TravelText.text = "Voyager";
                ObjectList.Instance.CloseTravelText.text = "Fermer";

                ObjectList.Instance.TrainingVitalityText.text = "Vitalité";
                ObjectList.Instance.TrainingEnduranceText.text = "Endurance";
                ObjectList.Instance.TrainingStrengthText.text = "Force";
                ObjectList.Instance.TrainingAgilityText.text = "Agilité";
                ObjectList.Instance.TrainingStatsButtonText.text = "Statistiques";
                ObjectList.Instance.CloseTrainingText.text = "Fermer";
                ObjectList.Instance.TrainingTalentsText.text = "Talents";

                ObjectList.Instance.TrainingHeroStatsTitleText.text = "Statistiques du Héro";
                ObjectList.Instance.TrainingWithoutEquipmentText.text = "Sans Équipement";
                ObjectList.Instance.TrainingWithEquipmentText.text = "Avec Équipement";
                ObjectList.Instance.TrainingTotalHealthText.text = "Vie Totale";
                ObjectList.Instance.TrainingTotalStaminaText.text = "Endurance Totale";
                ObjectList.Instance.TrainingDPSText.text = "Dégât par coup";
                ObjectList.Instance.TrainingAPSText.text = "Attaques par seconde";
                ObjectList.Instance.TrainingHeroStatsCloseText.text = "Fermer";

                ObjectList.Instance.TrainingTalentsTitleText.text = "Talents du Héro";
                ObjectList.Instance.TrainingTalentsCloseButtonText.text = "Fermer";
                ObjectList.Instance.TrainingResetTalentsButtonText.text = "Réinitialiser les talents";
                ObjectList.Instance.TrainingResetTalentsConfirmationText.text = "Êtes-vous sûr de vouloir réinitialiser tout les points de talents que vous avez dépensé?";
                ObjectList.Instance.TrainingResetTalentsYesText.text = "Oui";
                ObjectList.Instance.TrainingResetTalentsNoText.text = "Non";

                ObjectList.Instance.TrainingClearStatsCloseText.text = "Fermer";
                ObjectList.Instance.TrainingClearStatsYesText.text = "Oui";
                ObjectList.Instance.TrainingClearStatsNoText.text = "Non";

                ObjectList.Instance.NewGameConfirmationText.text = "Êtes-vous sûr de vouloir recommencer une partie avec ce héro?";
                ObjectList.Instance.NewGameConfirmationYesText.text = "Oui";
                ObjectList.Instance.NewGameConfirmationNoText.text = "Non";

                ObjectList.Instance.NormalCombatText.text = "Combat Normal";
                ObjectList.Instance.FreeForAllCombatText.text = "Chacun pour soi";
                ObjectList.Instance.ChallengeChampionText.text = "Duel contre le Champion de l'Arène";

                // Renames the equipment from the French list, selected by the FRENCH value stored
                // at the start of this method.
                UpdateEquipmentNamesQualityLanguage();
                ObjectList.Instance.AchievementsManager.ChangeAchievementsLanguage();

                // Same save rule as the English path: no save while loading or while a class
                // preview is active.
                if (!p_isLoading && !ObjectList.Instance.SaveManager.IsPreviewingClass)
                {
                    ObjectList.Instance.SaveManager.Save();
                }
            }
        }

        /// <summary>
        /// Renames each equipment GameObject from the list for m_currentLanguage, sends it a
        /// message to refresh its quality name, and then has EquipmentManager rebuild the
        /// equipped-gear names. The lists are indexed by the loop counter, so their order must
        /// match AllGameEquipment and each needs at least AllGameEquipment.Count entries. A
        /// language value other than ENGLISH or FRENCH matches no case, so only the final rebuild
        /// runs.
        /// </summary>
        private void UpdateEquipmentNamesQualityLanguage()
        {
            // Records, for the current item only, whether it was already active before the loop
            // touched it. It is reset to false at the end of each iteration so the next item
            // starts clean.
            bool isReallyActive = false;

            switch (m_currentLanguage)
            {
                case e_Languages.ENGLISH:
                    for (int i = 0; i < ObjectList.Instance.AllGameEquipment.Count; i++)
                    {
                        // The display name is the GameObject's name. With French, index 0 becomes
                        // "Épée en bois".
                        ObjectList.Instance.AllGameEquipment[i].name = m_equipmentNamesEnglish[i];

                        // Unity does not deliver SendMessage to inactive objects, so an inactive
                        // item is switched on just long enough to receive the refresh message
                        // below.
                        if (!ObjectList.Instance.AllGameEquipment[i].activeInHierarchy)
                        {
                            ObjectList.Instance.AllGameEquipment[i].SetActive(true);
                        }
                        else
                        {
                            isReallyActive = true;
                        }

                        // An Armor component selects the armor message; every other item gets the
                        // weapon message. Each such item therefore needs a component with the
                        // matching method, or Unity reports a missing receiver.
                        if (ObjectList.Instance.AllGameEquipment[i].GetComponent<Equipment.Armor>())
                        {
                            ObjectList.Instance.AllGameEquipment[i].SendMessage("UpdateArmorQualityNameLanguage");
                        }
                        else
                        {
                            ObjectList.Instance.AllGameEquipment[i].SendMessage("UpdateWeaponQualityNameLanguage");
                        }

                        // Items that were inactive beforehand are switched back off, restoring
                        // their earlier state. Items that were already active stay on, and only
                        // the flag is cleared.
                        if (!isReallyActive)
                        {
                            ObjectList.Instance.AllGameEquipment[i].SetActive(false);
                        }
                        else
                        {
                            isReallyActive = false;
                        }
                    }
                    break;
                case e_Languages.FRENCH:
                    // Same per-item sequence as the English case, reading names from the French
                    // list instead.
                    for (int i = 0; i < ObjectList.Instance.AllGameEquipment.Count; i++)
                    {
                        ObjectList.Instance.AllGameEquipment[i].name = m_equipmentNamesFrench[i];

                        if (!ObjectList.Instance.AllGameEquipment[i].activeInHierarchy)
                        {
                            ObjectList.Instance.AllGameEquipment[i].SetActive(true);
                        }
                        else
                        {
                            isReallyActive = true;
                        }

                        if (ObjectList.Instance.AllGameEquipment[i].GetComponent<Equipment.Armor>())
                        {
                            ObjectList.Instance.AllGameEquipment[i].SendMessage("UpdateArmorQualityNameLanguage");
                        }
                        else
                        {
                            ObjectList.Instance.AllGameEquipment[i].SendMessage("UpdateWeaponQualityNameLanguage");
                        }

                        if (!isReallyActive)
                        {
                            ObjectList.Instance.AllGameEquipment[i].SetActive(false);
                        }
                        else
                        {
                            isReallyActive = false;
                        }
                    }
                    break;
            }

            // Called only after every item has been renamed, so the rebuild runs against the final
            // names rather than a mix of old and new.
            ObjectList.Instance.EquipmentManager.UpdateEquippedGearNamesList();
        }

        /// <summary>
        /// Fills the French name list from scratch, and Clear means a repeated call yields the same
        /// 66 entries instead of duplicates. Position matters: each entry's index is the index of
        /// the equipment object it renames, so inserting or removing a line shifts the name of
        /// every later item.
        /// </summary>
        private void CreateFrenchEquipmentNamesList()
        {
            m_equipmentNamesFrench.Clear();

            // Indices 0 to 4.
            m_equipmentNamesFrench.Add("Épée en bois"); //WOODEN WEAPON
            m_equipmentNamesFrench.Add("Lance en bois"); //WOODEN WEAPON SPEAR
            m_equipmentNamesFrench.Add("Armure en bois"); //WOODEN ARMOR
            m_equipmentNamesFrench.Add("Casque en bois"); //WOODEN HELMET
            m_equipmentNamesFrench.Add("Bouclier en bois"); //WOODEN SHIELD

            // Indices 5 to 10.
            m_equipmentNamesFrench.Add("Arme improvisée"); //SCRAP WEAPON
            m_equipmentNamesFrench.Add("Hache du survivant"); //SURVIVOR AXE
            m_equipmentNamesFrench.Add("Lance du survivant"); //SURVIVOR SPEAR
            m_equipmentNamesFrench.Add("Armure du survivant"); //SURVIVOR ARMOR
            m_equipmentNamesFrench.Add("Casque du survivant"); //SURVIVOR HELMET
            m_equipmentNamesFrench.Add("Bouclier du survivant"); //SURVIVOR SHIELD

            // Indices 11 to 15.
            m_equipmentNamesFrench.Add("Épée squelettique"); //SKELETON SWORD
            m_equipmentNamesFrench.Add("Armure du squelette"); //SKULL ARMOR 
            m_equipmentNamesFrench.Add("Lance squelettique"); //SKELETON SPEAR
            m_equipmentNamesFrench.Add("Casque du squelette"); //SKULL HELMET 
            m_equipmentNamesFrench.Add("Bouclier du squelette"); //SKULL SHIELD

            // Indices 16 to 21.
            m_equipmentNamesFrench.Add("Épée de gladiateur pas cher"); //BASIC GLADIATOR SWORD
            m_equipmentNamesFrench.Add("Lance de gladiateur"); //GLADIATOR SPEAR
            m_equipmentNamesFrench.Add("Marteau du Forgeron"); //HAMMER OF THE SMITH
            m_equipmentNamesFrench.Add("Armure de gladiateur"); //BASIC GLADIATOR ARMOR 
            m_equipmentNamesFrench.Add("Casque de gladiateur"); //BASIC GLADIATOR HELMET
            m_equipmentNamesFrench.Add("Bouclier de gladiateur"); //BASIC GLADIATOR KITE SHIELD

            // Indices 22 to 37, four sets of spear, armor, helmet and shield.
            m_equipmentNamesFrench.Add("Lance perse"); //PERSIAN SPEAR
            m_equipmentNamesFrench.Add("Armure perse"); //PERSIAN ARMOR
            m_equipmentNamesFrench.Add("Casque perse"); //PERSIAN HELMET
            m_equipmentNamesFrench.Add("Bouclier perse"); //PERSIAN SHIELD
            m_equipmentNamesFrench.Add("Lance du croisé"); //CRUSADER SPEAR
            m_equipmentNamesFrench.Add("Armure du croisé"); //CRUSADER ARMOR
            m_equipmentNamesFrench.Add("Casque du croisé"); //CRUSADER HELMET
            m_equipmentNamesFrench.Add("Bouclier du croisé"); //CRUSADER SHIELD
            m_equipmentNamesFrench.Add("Lance du guerrier"); //WARRIOR SPEAR
            m_equipmentNamesFrench.Add("Armure du guerrier"); //WARRIOR ARMOR
            m_equipmentNamesFrench.Add("Casque du guerrier"); //WARRIOR HELMET
            m_equipmentNamesFrench.Add("Bouclier du guerrier"); //WARRIOR SHIELD
            m_equipmentNamesFrench.Add("Lance romaine"); //ROMAN SPEAR
            m_equipmentNamesFrench.Add("Armure romaine"); //ROMAN ARMOUR
            m_equipmentNamesFrench.Add("Casque romain"); //ROMAN HELMET
            m_equipmentNamesFrench.Add("Bouclier romain"); //ROMAN SCUTUM SHIELD

            // Indices 38 to 43.
            m_equipmentNamesFrench.Add("Sabre"); //SABER
            m_equipmentNamesFrench.Add("Casseur de coco"); //NUT CRACKER
            m_equipmentNamesFrench.Add("Épée du chevalier"); //KNIGHTS SWORD
            m_equipmentNamesFrench.Add("Spikey"); //SPIKEY
            m_equipmentNamesFrench.Add("Épée de gladiateur de luxe"); //EPIC GLADIATOR SWORD 
            m_equipmentNamesFrench.Add("Réplique du marteau saint"); //REPLICA SAINTS HAMMER

            // Indices 44 to 47.
            m_equipmentNamesFrench.Add("Lance spartiate"); //SPARTAN SPEAR 
            m_equipmentNamesFrench.Add("Armure spartiate"); //SPARTAN ARMOR
            m_equipmentNamesFrench.Add("Casque spartiate"); //SPARTAN HELMET
            m_equipmentNamesFrench.Add("Bouclier spartiate"); //SPARTAN SHIELD

            // Indices 48 to 52.
            m_equipmentNamesFrench.Add("Donneur de maux de dos"); //PROLAPS
            m_equipmentNamesFrench.Add("Lance du libertaire"); //LIBERTINE SPEAR
            m_equipmentNamesFrench.Add("Armure du libertaire"); //LIBERTINE ARMOR
            m_equipmentNamesFrench.Add("Casque du libertaire"); //LIBERTINE HELMET 
            m_equipmentNamesFrench.Add("Bouclier du libertaire"); //LIBERTINE SHIELD

            // Indices 53 to 57.
            m_equipmentNamesFrench.Add("Épée du nécromancien"); //NECROMANCER SWORD
            m_equipmentNamesFrench.Add("Lance du légionnaire"); //LEGIONAIRE SPEAR
            m_equipmentNamesFrench.Add("Armure du légionnaire"); //LEGIONAIRE ARMOR 
            m_equipmentNamesFrench.Add("Casque du légionnaire"); //LEGIONAIRE HELMET
            m_equipmentNamesFrench.Add("Bouclier du légionnaire"); //LEGIONAIRE SHIELD

            // Indices 58 to 65; the last line here is entry 65, the final one.
            m_equipmentNamesFrench.Add("Hache à double tranchant"); //DOUBLE-EDGE AXE
            m_equipmentNamesFrench.Add("Trancheur de pierre"); //STONE CRUSHER
            m_equipmentNamesFrench.Add("Lance impériale"); //IMPERIAL SPEAR
            m_equipmentNamesFrench.Add("Armure de l'empereur"); //IMPERIUM ARMOUR
            m_equipmentNamesFrench.Add("Casque de l'empereur"); //EMPEROR HELMET
            m_equipmentNamesFrench.Add("Bouclier de l'empereur"); //EMPEROR SHIELD
            m_equipmentNamesFrench.Add("Hache céleste"); //HEAVENLY AXE
            m_equipmentNamesFrench.Add("Épée de l'empereur"); //EMPERORS SWORD
        }

        /// <summary>
        /// Read-only access to the language last applied; it does not change when a switch is
        /// refused during combat.
        /// </summary>
        public e_Languages CurrentLanguage
        {
            get { return m_currentLanguage; }
        }

        /// <summary>
        /// Returns the list object itself, not a copy, so entries a caller adds or replaces are the
        /// ones UpdateEquipmentNamesQualityLanguage uses for English.
        /// </summary>
        public List<string> EquipmentNamesEnglish
        {
            get { return m_equipmentNamesEnglish; }
        }

        /// <summary>
        /// Also returned by reference. Edits made through it are discarded if
        /// CreateFrenchEquipmentNamesList runs again, because that method clears and refills the
        /// list.
        /// </summary>
        public List<string> EquipmentNamesFrench
        {
            get { return m_equipmentNamesFrench; }
        }
    }
}
