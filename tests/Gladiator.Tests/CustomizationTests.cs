/*
 * These xUnit tests drive the hero customization flow. Each test boots the game with GameBoot.Boot
 * and reaches every scene object through the returned ObjectList. It then calls
 * CustomizationManager or TexturePainter and checks menu visibility, button state, colliders,
 * physics, brush colours and the saved face file. Effects that take frames to show, such as
 * destroyed stroke objects or the hero turning, are advanced with Host.Frame or Host.RunFor before
 * anything is asserted.
 */
using GladiatorGame.Manager;
using StandIn;
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class CustomizationTests
    {
        [Fact]
        public void AnEmptyNameShowsTheWarningAndANamedHeroGoesOnToPainting()
        {
            ObjectList l_list = GameBoot.Boot();
            // The real scene holds the warning closed until SaveStep opens it.
            l_list.EmptySelectionWarningMenu.gameObject.SetActive(false);

            // With the name input still empty, SaveStep does not advance: it opens the warning and
            // leaves the painting menu shut.
            l_list.CustomizationManager.SaveStep();
            Assert.True(l_list.EmptySelectionWarningMenu.gameObject.activeSelf);
            Assert.False(l_list.PaintingMenu.gameObject.activeSelf);

            // With a name set, the same SaveStep call copies it onto the Character, locks the name
            // input and swaps the skin and name menu for the painting menu.
            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            Assert.Equal("Spartacus", l_list.Character.Name);
            Assert.False(l_list.NameInput.interactable);
            Assert.False(l_list.SkinColorsNameMenu.gameObject.activeSelf);
            Assert.True(l_list.PaintingMenu.gameObject.activeSelf);
        }

        // A hero whose material holds a painted face, not one of the plain skins, has no skin chosen.
        [Fact]
        public void ANamedHeroWithoutAPlainSkinGetsTheWarning()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.EmptySelectionWarningMenu.gameObject.SetActive(false);
            l_list.TexturePainter.baseMaterial.mainTexture = new Texture2D(4, 4, TextureFormat.RGB24, false);

            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            Assert.True(l_list.EmptySelectionWarningMenu.gameObject.activeSelf);
            // The name is not stored when the skin check fails, so the skin is checked before the
            // name is copied.
            Assert.NotEqual("Spartacus", l_list.Character.Name);
            Assert.False(l_list.PaintingMenu.gameObject.activeSelf);
        }

        [Fact]
        public void PaintingModeOpensThePaintingMenuWithABlackBrushAndOnlyTheFaceCollider()
        {
            ObjectList l_list = GameBoot.Boot();
            // The red slider, the colour and the brush type are moved off their defaults first, so
            // the assertions below show that PaintingMode resets them.
            l_list.RedColorSlider.value = 0.5f;
            l_list.CustomizationManager.ChangeBrushColor();
            l_list.CustomizationManager.ChangeBrushType(1);

            l_list.CustomizationManager.PaintingMode();
            Assert.True(l_list.PaintingMenu.gameObject.activeSelf);
            Assert.False(l_list.SkinColorsNameMenu.gameObject.activeSelf);
            Assert.True(l_list.ClearPaintButton.interactable);
            Assert.True(l_list.ReturnCustomizationButton.interactable);
            Assert.False(l_list.NameInput.interactable);
            Assert.True(l_list.Character.RBody.isKinematic);
            // In painting mode the root collider and child 9's collider are off, while child 4's
            // is on. The indexes follow the order of the hero's children, so reordering them
            // breaks these assertions.
            Assert.False(l_list.Player.GetComponent<Collider>().enabled);
            Assert.True(l_list.Player.transform.GetChild(4).GetComponent<Collider>().enabled);
            Assert.False(l_list.Player.transform.GetChild(9).GetComponent<Collider>().enabled);
            // PaintingMode undoes the setup above: red 0.5 goes back to 0, the colour and swatch
            // go to black, and brush type 1 goes back to type 0.
            Assert.Equal(0f, l_list.RedColorSlider.value);
            Assert.True(l_list.CustomizationManager.CurrentSelectedColor == Color.black);
            Assert.True(l_list.ResultColorImage.color == Color.black);
            Assert.Same(l_list.CustomizationManager.m_brushTypes[0], l_list.CustomizationManager.CurrentSelectedType);
        }

        [Fact]
        public void LeavingCustomizationRestoresTheCollidersAndPhysicsAndUnlocksPlay()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            // Play is forced off first, so the last assertion shows that leaving customization
            // turns it back on.
            l_list.PlayButton.interactable = false;

            // With false, the menu is hidden and the painting setup is reversed: physics back on,
            // root collider on, child 4's collider off, child 12's collider on and animator speed
            // 1.
            l_list.CustomizationManager.CustomizationMenu(false);
            Assert.False(l_list.CharacterCustomizationCanvas.gameObject.activeSelf);
            Assert.False(l_list.Character.RBody.isKinematic);
            Assert.True(l_list.Player.GetComponent<Collider>().enabled);
            Assert.False(l_list.Player.transform.GetChild(4).GetComponent<Collider>().enabled);
            Assert.True(l_list.Player.transform.GetChild(12).GetComponent<Collider>().enabled);
            Assert.Equal(1f, l_list.Player.GetComponent<Animator>().speed);
            Assert.True(l_list.PlayButton.interactable);
        }

        [Fact]
        public void TheSlidersSetTheBrushColourAndItsSwatch()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.CustomizationManager.PaintingMode();
            l_list.RedColorSlider.value = 0.2f;
            l_list.GreenColorSlider.value = 0.4f;
            l_list.BlueColorSlider.value = 0.6f;

            // ChangeBrushColor reads the three sliders with alpha 1: 0.2, 0.4 and 0.6 give
            // Color(0.2, 0.4, 0.6, 1), and that colour is also copied to the swatch image.
            l_list.CustomizationManager.ChangeBrushColor();
            Assert.True(l_list.CustomizationManager.CurrentSelectedColor == new Color(0.2f, 0.4f, 0.6f, 1f));
            Assert.True(l_list.ResultColorImage.color == new Color(0.2f, 0.4f, 0.6f, 1f));
        }

        // Picking a brush takes the swatch colour back, so it drops the eraser's skin tone.
        [Fact]
        public void ChangingTheBrushTypeTakesTheSwatchColourAndAnUnknownTypeThrows()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.CustomizationManager.PaintingMode();
            l_list.RedColorSlider.value = 1f;
            l_list.CustomizationManager.ChangeBrushColor();
            // After this call the brush holds the skin tone while the swatch still shows the red
            // from the slider.
            l_list.CustomizationManager.Eraser();

            l_list.CustomizationManager.ChangeBrushType(1);
            Assert.Same(l_list.CustomizationManager.m_brushTypes[1], l_list.CustomizationManager.CurrentSelectedType);
            Assert.True(l_list.CustomizationManager.CurrentSelectedColor == Color.red);
            // Only indexes 0 and 1 are valid brush types here, so index 2 must throw rather than
            // leave the brush unchanged.
            Assert.Throws<ArgumentOutOfRangeException>(() => l_list.CustomizationManager.ChangeBrushType(2));
        }

        /// <summary>
        /// Each row pairs a skin index from 0 to 5 with the RGB the eraser must pick. For example,
        /// skin 2 gives (0.73, 0.51, 0.31), and Unity's three-argument Color sets alpha to 1.
        /// </summary>
        [Theory]
        [InlineData(0, 1f, 0.88f, 0.75f)]
        [InlineData(1, 0.88f, 0.69f, 0.53f)]
        [InlineData(2, 0.73f, 0.51f, 0.31f)]
        [InlineData(3, 0.69f, 0.4f, 0.2f)]
        [InlineData(4, 0.4f, 0.3f, 0.23f)]
        [InlineData(5, 0.99f, 0.76f, 0.18f)]
        public void TheEraserPaintsTheToneOfTheChosenSkin(int p_skin, float p_r, float p_g, float p_b)
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.TexturePainter.ChangeSkinColor(p_skin);
            l_list.CustomizationManager.PaintingMode();

            l_list.CustomizationManager.Eraser();
            Assert.True(l_list.CustomizationManager.CurrentSelectedColor == new Color(p_r, p_g, p_b));
            // The eraser changes only the brush colour; the swatch keeps the black that
            // PaintingMode set.
            Assert.True(l_list.ResultColorImage.color == Color.black);
        }

        // The stand-in's ray cast hits nothing, so holding the button counts strokes without placing
        // any: the test puts one stroke in the container.
        [Fact]
        public void UndoRemovesTheStrokesAndDisablesItsButton()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.CustomizationManager.PaintingMode();
            GameObject l_stroke = new GameObject("BrushEntity");
            l_stroke.transform.parent = l_list.TexturePainter.brushContainer.transform;
            // Holding mouse button 0 for one frame registers a stroke and enables Undo. Releasing
            // it afterwards keeps later frames from adding more.
            Input.SetMouseButton(0, true);
            Host.Frame();
            Input.SetMouseButton(0, false);
            Assert.True(l_list.UndoPaintButton.interactable);

            l_list.TexturePainter.Undo();
            // The frame lets Unity's deferred destruction finish. A destroyed Unity object then
            // compares equal to null through its overloaded ==, which is why the check uses ==
            // instead of Assert.Null.
            Host.Frame();
            Assert.True(l_stroke == null);
            Assert.False(l_list.UndoPaintButton.interactable);
        }

        // The confirmation panel is opened by its button in the scene; the blank scene has it open.
        [Fact]
        public void ClearingTheHeroGoesBackToTheFirstSkinAndTheNameStep()
        {
            ObjectList l_list = GameBoot.Boot();
            // Skin 3 is picked so that the reset to skin 0 below is visible.
            l_list.TexturePainter.ChangeSkinColor(3);
            l_list.CustomizationManager.PaintingMode();
            GameObject l_stroke = new GameObject("BrushEntity");
            l_stroke.transform.parent = l_list.TexturePainter.brushContainer.transform;

            l_list.CustomizationManager.ClearHero();
            Host.Frame();
            Assert.False(l_list.ClearPaintingConfirmation.gameObject.activeSelf);
            Assert.True(l_stroke == null);
            Assert.Equal(0, l_list.TexturePainter.SkinColorID);
            // Same checks reference identity: the material must hold skin 0's own texture object,
            // not a copy.
            Assert.Same(l_list.CustomizationManager.m_skinsColorsMaterials[0].mainTexture, l_list.TexturePainter.baseMaterial.mainTexture);
            Assert.True(l_list.SkinColorsNameMenu.gameObject.activeSelf);
            Assert.False(l_list.PaintingMenu.gameObject.activeSelf);
            Assert.True(l_list.NameInput.interactable);
            Assert.False(l_list.ReturnCustomizationButton.interactable);
        }

        // The hero turns at 180 degrees a second. Left wins while both are held; releasing left
        // lets the held right button turn him back, and releasing right stops him.
        [Fact]
        public void LeftWinsWhileBothRotateButtonsAreHeldAndReleasingStopsTheTurn()
        {
            ObjectList l_list = GameBoot.Boot();
            Quaternion l_start = l_list.Player.transform.rotation;

            // 0 presses left and 1 presses right. At 180 degrees a second, half a second gives 180
            // × 0.5 = 90 degrees, all in the left direction.
            l_list.CustomizationManager.RotateHero(0);
            l_list.CustomizationManager.RotateHero(1);
            Host.RunFor(0.5f);
            Assert.Equal(90f, TurnSince(l_start, l_list.Player.transform.rotation), 2);

            // 2 releases left, so right turns back 90 degrees and ends at the start. 3 then
            // releases right, and the angle stays at 0. The checks use two decimal places.
            l_list.CustomizationManager.RotateHero(2);
            Host.RunFor(0.5f);
            Assert.Equal(0f, TurnSince(l_start, l_list.Player.transform.rotation), 2);
            l_list.CustomizationManager.RotateHero(3);
            Host.RunFor(0.5f);
            Assert.Equal(0f, TurnSince(l_start, l_list.Player.transform.rotation), 2);
        }

        [Fact]
        public void SavingInPaintingModeBakesTheFaceAndWritesItsPng()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            // The file name carries the hero class number, so class 1 gives FaceTexture1.png.
            // Deleting the file first means File.Exists below proves this save wrote it.
            string l_file = Application.persistentDataPath + "\\UserCreation\\FaceTexture" + (int)l_list.SaveManager.CurrentHeroClass + ".png";
            File.Delete(l_file);
            GameObject l_stroke = new GameObject("BrushEntity");
            l_stroke.transform.parent = l_list.TexturePainter.brushContainer.transform;

            // The second SaveStep, now in painting mode, bakes the strokes into the face. The
            // stroke objects are removed, the material no longer holds a plain skin, and the new
            // texture is 8 pixels wide.
            l_list.CustomizationManager.SaveStep();
            Host.Frame();
            Assert.True(l_stroke == null);
            Assert.False(l_list.TexturePainter.CheckIfHasSkin());
            Assert.Equal(8, l_list.TexturePainter.baseMaterial.mainTexture.width);
            Assert.True(File.Exists(l_file));
        }

        [Fact]
        public void LoadTextureReadsTheSavedFaceBackAndKeepsTheSkinWithoutAFile()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            int l_class = (int)l_list.SaveManager.CurrentHeroClass;

            l_list.TexturePainter.ChangeSkinColor(2);
            // One past the current class there is no saved face, so loading it leaves skin 2's
            // material in place.
            l_list.TexturePainter.LoadTexture(l_class + 1);
            Assert.True(l_list.TexturePainter.CheckIfHasSkin());

            // For the current class, the saved face replaces the skin and reads back 8 pixels
            // wide.
            l_list.TexturePainter.LoadTexture(l_class);
            Assert.False(l_list.TexturePainter.CheckIfHasSkin());
            Assert.Equal(8, l_list.TexturePainter.baseMaterial.mainTexture.width);
        }

        /// <summary>The turn about Y in degrees from p_start to p_now, in (-180, 180].</summary>
        private static float TurnSince(Quaternion p_start, Quaternion p_now)
        {
            // Adding 360 before % keeps the result non-negative, because C# % keeps the sign of
            // the left operand. For example, a start of 350 and a current angle of 80 give (80 −
            // 350 + 360) % 360 = 90.
            float l_turn = (p_now.eulerAngles.y - p_start.eulerAngles.y + 360f) % 360f;
            // Values above 180 become negative turns, so 270 reads as −90, and a turn back past
            // the start shows as negative.
            return l_turn > 180f ? l_turn - 360f : l_turn;
        }
    }
}
