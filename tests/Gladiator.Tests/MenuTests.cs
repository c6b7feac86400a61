/*
 * Drives the main menu, the town, an NPC prompt, the help pages, quitting and the menu bookkeeping
 * through MainManager and TutorialManager, then checks which UI objects are active. Each test
 * boots to the main menu or the town with GameBoot and reads state from the returned ObjectList.
 * MainManager.MainMenu switches between the main menu and the town. MenuHandler(p_menu) sets
 * IsInMenu and HelpPanelID from the current state of the matching panel, so the theory sets that
 * panel active or inactive before each call. The Walk helper steps frames with the joystick held
 * right, and the Panel helper maps a menu index to its panel.
 */
using GladiatorGame.Manager;
using StandIn;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Gladiator.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MainMenuShowsTheHeroThenPlayGoesToTownAndTheMenuComesBack()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();
            MainManager l_main = l_list.MainManager;
            Assert.True(l_list.MainMenuImage.gameObject.activeInHierarchy);
            Assert.Equal("Spartacus (Level 1)", l_list.NameLevelText.text);

            // The town opens behind the welcome banner; only CloseCombatOverMenu shows the
            // joystick and clears IsInMenu.
            l_main.MainMenu();
            Assert.False(l_list.MainMenuImage.gameObject.activeInHierarchy);
            Assert.False(l_list.MainMenuCamera.gameObject.activeInHierarchy);
            Assert.True(l_list.WelcomeBanner.gameObject.activeInHierarchy);
            Assert.True(l_list.LevelText.gameObject.activeInHierarchy);
            l_main.CloseCombatOverMenu();
            Assert.True(l_list.Joystick.gameObject.activeInHierarchy);
            Assert.False(l_main.IsInMenu);

            // A second MainMenu call goes back: it moves the hero to MainMenuSpawn and hides the
            // town camera and the joystick.
            l_main.MainMenu();
            Assert.True(l_list.MainMenuImage.gameObject.activeInHierarchy);
            Assert.False(l_list.TownCamera.gameObject.activeInHierarchy);
            Assert.False(l_list.Joystick.gameObject.activeInHierarchy);
            Assert.Equal(l_list.MainMenuSpawn.position, l_list.Player.transform.position);
            Assert.True(l_main.IsInMenu);
        }

        [Fact]
        public void TheJoystickWalksTheHeroIntoAnNPCsRangeWhichOpensItsPromptUntilHeWalksOut()
        {
            ObjectList l_list = GameBoot.BootToTown();
            // The scene tags the player and gives him a collider; an NPC stands 3 to his right,
            // with its trigger, and its prompt canvas and alert mark (children 12 and 13) closed.
            l_list.Player.tag = "Player";
            l_list.Player.AddComponent<Collider>();
            GameObject l_npc = new GameObject("Alchemist");
            l_npc.transform.position = l_list.Player.transform.position + new Vector3(3.0f, 0.0f, 0.0f);
            l_npc.AddComponent<Collider>().isTrigger = true;
            GameObject l_prompt = GameBoot.Part(l_npc.transform, 12);
            l_prompt.AddComponent<Canvas>();
            l_prompt.SetActive(false);
            GameBoot.Part(l_npc.transform, 13).SetActive(false);
            l_npc.AddComponent<NPCManager>();
            // Steps one frame after building the NPC, so the Start of its components runs before
            // the hero moves.
            Host.Frame();

            // Half a second of walking right brings the hero within reach of the NPC 3 units away.
            // A further 0.6 seconds carries him past it and out of range, which closes the prompt.
            Walk(l_list, 0.5f);
            Assert.True(l_prompt.activeSelf);
            Walk(l_list, 0.6f);
            Assert.False(l_prompt.activeSelf);
        }

        /// <summary>
        /// Holds the joystick to the right for p_seconds of frames.
        /// </summary>
        private static void Walk(ObjectList p_list, float p_seconds)
        {
            // The frame count is p_seconds / 0.02, counting each frame as 0.02 seconds, so 0.5
            // seconds gives about 25 frames.
            for (int i = 0; i < p_seconds / 0.02f; i++)
            {
                // The input is sent again on every frame, held at full right (1, 0), with the
                // joystick itself as the sender.
                p_list.Joystick.JoystickExecuted(p_list.Joystick, new Vector2(1.0f, 0.0f));
                Host.Frame();
            }
        }

        [Fact]
        public void HelpPagesTurnForwardAndBackWithinTheirBoundsThenClose()
        {
            ObjectList l_list = GameBoot.BootToTown();
            TutorialManager l_tutorial = l_list.TutorialManager;
            List<Button> l_buttons = l_list.TutorialPanelButtons;

            // On the first help page the previous button (index 3) is disabled, and
            // PreviousInfoPanel stays on the same page.
            l_tutorial.GeneralInfoPanel();
            Assert.True(l_list.TutorialPanel.gameObject.activeInHierarchy);
            Assert.False(l_list.HelpButton.gameObject.activeInHierarchy);
            Assert.StartsWith("To talk to one of the NPC", l_list.TutorialText.text);
            Assert.False(l_buttons[3].interactable);
            l_tutorial.PreviousInfoPanel();
            Assert.StartsWith("To talk to one of the NPC", l_list.TutorialText.text);

            // On the second page both the previous and the next buttons, indices 3 and 4, are
            // enabled.
            l_tutorial.NextInfoPanel();
            Assert.StartsWith("Press this button when talking", l_list.TutorialText.text);
            Assert.True(l_buttons[3].interactable);
            Assert.True(l_buttons[4].interactable);
            l_tutorial.PreviousInfoPanel();
            Assert.StartsWith("To talk to one of the NPC", l_list.TutorialText.text);

            // The panel's close button reaches the private CloseCombatInfoPanel by name.
            l_tutorial.SendMessage("CloseCombatInfoPanel");
            // Closing hides the panel and shows the help and options buttons again.
            Assert.False(l_list.TutorialPanel.gameObject.activeInHierarchy);
            Assert.True(l_list.HelpButton.gameObject.activeInHierarchy);
            Assert.True(l_list.OptionsButton.gameObject.activeInHierarchy);
        }

        [Fact]
        public void HelpInTheShopHidesItStopsOnItsSixthPageAndClosingReopensIt()
        {
            ObjectList l_list = GameBoot.BootToTown();
            TutorialManager l_tutorial = l_list.TutorialManager;
            // Opening the shop sets HelpPanelID to 2, which selects the shop's help pages.
            l_list.ShopManager.ShopMenu();
            Assert.Equal(2, l_list.MainManager.HelpPanelID);

            l_tutorial.GeneralInfoPanel();
            Assert.False(l_list.ShopCanvas.gameObject.activeInHierarchy);
            // Five Next presses go from page one to page six. The next button is enabled before
            // each press and disabled after the last one, while previous stays usable.
            for (int i = 0; i < 5; i++)
            {
                Assert.True(l_list.TutorialPanelButtons[4].interactable);
                l_tutorial.NextInfoPanel();
            }
            Assert.False(l_list.TutorialPanelButtons[4].interactable);
            Assert.True(l_list.TutorialPanelButtons[3].interactable);

            // Closing help while in the shop reopens the shop canvas that GeneralInfoPanel hid.
            l_tutorial.SendMessage("CloseCombatInfoPanel");
            Assert.True(l_list.ShopCanvas.gameObject.activeInHierarchy);
        }

        [Fact]
        public void QuitSavesTheGameThenQuits()
        {
            ObjectList l_list = GameBoot.BootToMainMenu();
            // Turns sound off through its toggle and ToggleSettings(0), so the next boot has a
            // non-default value to find.
            l_list.SoundToggle.isOn = false;
            l_list.MainManager.ToggleSettings(0);

            l_list.MainManager.Quit();
            Assert.True(Application.HasQuit);
            // Rebooting on the data folder finds sound still off, which shows that Quit stored the
            // settings before quitting.
            l_list = GameBoot.Boot(GameBoot.DataPath);
            Assert.Equal(0, l_list.MainManager.GameSoundStatus);
        }

        // No banner exists before the opening, so a closing that destroyed a banner the opening
        // had not made would throw.
        [Theory]
        [InlineData(0, 0)]
        [InlineData(1, 1)]
        [InlineData(2, 2)]
        [InlineData(3, 3)]
        [InlineData(4, 4)]
        [InlineData(5, 5)]
        [InlineData(6, 6)]
        [InlineData(7, 0)]
        [InlineData(8, 0)]
        public void EachMenuOpensInMenuWithItsHelpPageAndClosesOutOfMenu(int p_menu, int p_helpPanelID)
        {
            ObjectList l_list = GameBoot.BootToMainMenu();
            GameObject l_panel = Panel(l_list, p_menu);

            // The panel is opened before the first MenuHandler call and closed before the second,
            // matching the state MenuHandler finds just after a menu opens or closes.
            l_panel.SetActive(true);
            l_list.MainManager.MenuHandler(p_menu);
            Assert.True(l_list.MainManager.IsInMenu);
            // Menus 0 to 6 report their own index as the help page, while the reward info menu (7)
            // and the customization canvas (8) use page 0.
            Assert.Equal(p_helpPanelID, l_list.MainManager.HelpPanelID);

            l_panel.SetActive(false);
            l_list.MainManager.MenuHandler(p_menu);
            Assert.False(l_list.MainManager.IsInMenu);
            Assert.Equal(0, l_list.MainManager.HelpPanelID);
        }

        /// <summary>
        /// The panel whose state MenuHandler reads for p_menu.
        /// </summary>
        private static GameObject Panel(ObjectList p_list, int p_menu)
        {
            // Indices 0 to 7 each name a panel; any other index, such as 8 in the theory, falls to
            // the character customization canvas.
            switch (p_menu)
            {
                case 0: return p_list.CombatOverMenuImage.gameObject;
                case 1: return p_list.BattleMenuImage.gameObject;
                case 2: return p_list.ShopCanvas.gameObject;
                case 3: return p_list.AlchimistMenuImage.gameObject;
                case 4: return p_list.WorldMapMenuImage.gameObject;
                case 5: return p_list.TrainingMenuImage.gameObject;
                case 6: return p_list.RewardVideoMenuImage.gameObject;
                case 7: return p_list.RewardInfoMenu.gameObject;
                default: return p_list.CharacterCustomizationCanvas.gameObject;
            }
        }
    }
}
