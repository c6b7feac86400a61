/*
 * Checks that the translation manager rewrites the on-screen labels when the game switches between
 * English and French, and that the choice lasts across boots only when it was not applied while
 * loading. Each test boots with GameBoot and reads the labels from the returned ObjectList. A
 * second GameBoot.Boot on GameBoot.DataPath reads back what the first run stored. The Written
 * helper uses reflection to find which Text labels a language switch writes, so the two switch
 * methods can be compared label for label.
 */
using GladiatorGame.Manager;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;
using Xunit;

namespace Gladiator.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void FrenchSwitchesTheTextsAndIsKeptForTheNextLaunchThenEnglishSwitchesBack()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();

            // Passing false makes the switch a player choice, so it is expected to be stored for
            // the next boot, unlike the true case in ALanguageAppliedWhileLoadingIsNotSaved.
            l_list.TranslationManager.ChangeToFrenchText(false);
            Assert.Equal(e_Languages.FRENCH, l_list.TranslationManager.CurrentLanguage);
            Assert.Equal("Spartacus (Niveau 1)", l_list.NameLevelText.text);
            Assert.Equal("JOUER", l_list.PlayButtonText.text);
            Assert.Equal("Niveau (1)", l_list.LevelText.text);

            // Reboots on the same data folder, and the French labels must come back without
            // calling ChangeToFrenchText again.
            l_list = GameBoot.Boot(GameBoot.DataPath);
            Assert.Equal(e_Languages.FRENCH, l_list.TranslationManager.CurrentLanguage);
            Assert.Equal("Spartacus (Niveau 1)", l_list.NameLevelText.text);
            Assert.Equal("JOUER", l_list.PlayButtonText.text);

            l_list.TranslationManager.ChangeToEnglishText(false);
            Assert.Equal(e_Languages.ENGLISH, l_list.TranslationManager.CurrentLanguage);
            Assert.Equal("Spartacus (Level 1)", l_list.NameLevelText.text);
            Assert.Equal("PLAY", l_list.PlayButtonText.text);
        }

        // The two methods must write the same labels, or a label stays behind in the other language.
        [Fact]
        public void EnglishAndFrenchWriteTheSameLabels()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();

            // Written blanks every label before each switch, so each list holds only the labels
            // that switch wrote itself, whatever ran before it.
            List<string> l_english = Written(l_list, () => l_list.TranslationManager.ChangeToEnglishText(false));
            List<string> l_french = Written(l_list, () => l_list.TranslationManager.ChangeToFrenchText(false));
            Assert.NotEmpty(l_english);
            Assert.Equal(l_english, l_french);
        }

        // Outside the main menu only the level label follows the language; the main menu writes
        // the name label in the language when it opens.
        [Fact]
        public void InTownTheNameLabelWaitsForTheMainMenuToOpen()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();
            l_list.MainManager.MainMenu();
            l_list.MainManager.CloseCombatOverMenu();

            // After MainMenu and CloseCombatOverMenu the hero is in town, so this switch leaves
            // the name label in English while the level label turns French.
            l_list.TranslationManager.ChangeToFrenchText(false);
            Assert.Equal("Spartacus (Level 1)", l_list.NameLevelText.text);
            Assert.Equal("Niveau (1)", l_list.LevelText.text);

            l_list.MainManager.MainMenu();
            Assert.Equal("Spartacus (Niveau 1)", l_list.NameLevelText.text);
        }

        [Fact]
        public void ALanguageAppliedWhileLoadingIsNotSaved()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();

            l_list.TranslationManager.ChangeToFrenchText(true);
            Assert.Equal("JOUER", l_list.PlayButtonText.text);
            l_list = GameBoot.Boot(GameBoot.DataPath);
            Assert.Equal(e_Languages.ENGLISH, l_list.TranslationManager.CurrentLanguage);
            Assert.Equal("PLAY", l_list.PlayButtonText.text);
        }

        /// <summary>
        /// The names of the ObjectList labels that p_change writes, found by blanking them all first.
        /// </summary>
        private static List<string> Written(ObjectList p_list, System.Action p_change)
        {
            // Collects every public ObjectList property of type Text, so a new Text label added to
            // ObjectList is checked without changing this helper.
            List<PropertyInfo> l_labels = new List<PropertyInfo>(typeof(ObjectList).GetProperties()).FindAll(l_property => l_property.PropertyType == typeof(Text));
            l_labels.ForEach(l_label => ((Text)l_label.GetValue(p_list)).text = "");
            p_change();
            // A label counts as written when it is no longer blank after p_change, so a method
            // that writes an empty string to a label would not be listed.
            return l_labels.FindAll(l_label => ((Text)l_label.GetValue(p_list)).text != "").ConvertAll(l_label => l_label.Name);
        }
    }
}
