/*
 * Checks the options menu, opened from the town and from the main menu, and the four settings
 * toggles. OptionsMenu works as a toggle: the first call opens the menu and hides the town
 * controls, and the second closes it and restores only the controls of the place it was opened
 * from. Each setting is changed by setting its Toggle's isOn and then calling
 * MainManager.ToggleSettings with an index: 0 for sound, 1 for music, 2 for camera view and 3 for
 * auto target. The tests then read the matching status value or volume.
 */
using GladiatorGame.Manager;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void OptionsFromTownOfferTheMainMenuAndClosingBringsBackTheTownControls()
        {
            ObjectList l_list = GameBoot.BootToTown();
            MainManager l_main = l_list.MainManager;

            // From the town the menu offers Return to Main Menu and Quit, hides the joystick and
            // gold, and marks the game as being in a menu.
            l_main.OptionsMenu();
            Assert.True(l_list.OptionsMenuImage.gameObject.activeInHierarchy);
            Assert.True(l_list.ReturnMainMenuButton.gameObject.activeInHierarchy);
            Assert.True(l_list.QuitButton.gameObject.activeInHierarchy);
            Assert.Equal("Return to Main Menu", l_list.MainMenuOptionsText.text);
            Assert.False(l_list.Joystick.gameObject.activeInHierarchy);
            Assert.False(l_list.TotalGoldImage.gameObject.activeInHierarchy);
            Assert.True(l_main.IsInMenu);

            l_main.OptionsMenu();
            Assert.False(l_list.OptionsMenuImage.gameObject.activeInHierarchy);
            Assert.True(l_list.Joystick.gameObject.activeInHierarchy);
            Assert.True(l_list.OptionsButton.gameObject.activeInHierarchy);
            Assert.True(l_list.HelpButton.gameObject.activeInHierarchy);
            Assert.True(l_list.TotalGoldImage.gameObject.activeInHierarchy);
            Assert.False(l_main.IsInMenu);
        }

        [Fact]
        public void OptionsFromTheMainMenuHideReturnAndQuitAndClosingLeavesTheTownControlsHidden()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();

            l_list.MainManager.OptionsMenu();
            Assert.False(l_list.ReturnMainMenuButton.gameObject.activeInHierarchy);
            Assert.False(l_list.QuitButton.gameObject.activeInHierarchy);

            // Closing from the main menu keeps the joystick and the options button hidden, because
            // the main menu does not show them.
            l_list.MainManager.OptionsMenu();
            Assert.False(l_list.OptionsMenuImage.gameObject.activeInHierarchy);
            Assert.False(l_list.Joystick.gameObject.activeInHierarchy);
            Assert.False(l_list.OptionsButton.gameObject.activeInHierarchy);
        }

        [Fact]
        public void SettingsTurnSoundAndMusicOffAndChooseTheCloserViewAndAutoTarget()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();
            MainManager l_main = l_list.MainManager;

            l_list.SoundToggle.isOn = false;
            l_main.ToggleSettings(0);
            l_list.MusicToggle.isOn = false;
            l_main.ToggleSettings(1);
            l_list.ViewToggle.isOn = true;
            l_main.ToggleSettings(2);
            l_list.AutoTargetToggle.isOn = true;
            l_main.ToggleSettings(3);

            // Each status is stored as 0 for off and 1 for on. Sound off silences the
            // AudioListener, and music off sets the music source's volume to 0.
            Assert.Equal(0, l_main.GameSoundStatus);
            Assert.Equal(0.0f, AudioListener.volume);
            Assert.Equal(0, l_main.GameMusicStatus);
            Assert.Equal(0.0f, l_list.MusicAudioSource.volume);
            // With ViewToggle on the combat camera view is 1, and with AutoTargetToggle on the
            // auto target status is 1.
            Assert.Equal(1, l_main.CombatCameraView);
            Assert.Equal(1, l_main.AutoTargetStatus);
        }

        // The click sound plays only when a sound or music toggle turns on; muting is silent.
        [Fact]
        public void TurningSoundAndMusicBackOnRestoresTheirVolumeWithAClick()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();
            MainManager l_main = l_list.MainManager;
            AudioSource l_click = l_list.Character.AudioSource;
            l_list.SoundToggle.isOn = false;
            l_main.ToggleSettings(0);
            l_list.MusicToggle.isOn = false;
            l_main.ToggleSettings(1);
            Assert.False(l_click.isPlaying);

            // Turning sound back on restores the listener volume to 1 and plays the click on the
            // Character's AudioSource.
            l_list.SoundToggle.isOn = true;
            l_main.ToggleSettings(0);
            Assert.Equal(1, l_main.GameSoundStatus);
            Assert.Equal(1.0f, AudioListener.volume);
            Assert.True(l_click.isPlaying);
            // Stops the click so that the music check below sees a new play, not the one left over
            // from turning sound on.
            l_click.Stop();
            l_list.MusicToggle.isOn = true;
            l_main.ToggleSettings(1);
            Assert.Equal(1, l_main.GameMusicStatus);
            // Music comes back at volume 0.25, not 1.
            Assert.Equal(0.25f, l_list.MusicAudioSource.volume);
            Assert.True(l_click.isPlaying);
        }
    }
}
