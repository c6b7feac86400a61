/*
 * Checks that a first boot writes game.dat and opens character creation, and that once a name is
 * saved a boot from GameBoot.DataPath opens the main menu showing it.
 */
using GladiatorGame.Manager;
using System.IO;
using Xunit;

namespace Gladiator.Tests
{
    public class BootTests
    {
        [Fact]
        public void NewSaveOpensCharacterCreationThenASavedGameOpensTheMainMenu()
        {
            ObjectList l_list = GameBoot.Boot();
            Assert.True(l_list.CharacterCustomizationCanvas.gameObject.activeInHierarchy);
            Assert.True(File.Exists(GameBoot.DataPath + "/game.dat"));

            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            l_list.CustomizationManager.CustomizationMenu(false);
            // The reboot reads the saved name back, at level 1.
            l_list = GameBoot.Boot(GameBoot.DataPath);
            Assert.False(l_list.CharacterCustomizationCanvas.gameObject.activeInHierarchy);
            Assert.True(l_list.MainMenuImage.gameObject.activeInHierarchy);
            Assert.Equal("Spartacus (Level 1)", l_list.NameLevelText.text);
        }
    }
}
