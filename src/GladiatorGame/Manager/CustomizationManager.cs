/*
 * Drives the character-customization screen: choosing skin color and name, painting the hero with
 * a brush, spinning the hero for viewing, and entering or leaving the screen. UI buttons call the
 * public methods, and every scene object is reached through the ObjectList singleton.
 * CustomizationMenu toggles the screen. On entry it runs either the name/skin step for a new game
 * or painting mode directly. On exit it saves the texture, restores the colliders and physics it
 * changed, and saves the game. The brush color and sprite are kept here and exposed read-only,
 * presumably for the texture painter.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace GladiatorGame.Manager
{
    public class CustomizationManager : MonoBehaviour
    {
        public List<Material> m_skinsColorsMaterials = new List<Material>();
        public List<Sprite> m_brushTypes = new List<Sprite>();
        /// <summary>
        /// Both flags are set and cleared only by RotateHero, so a held rotate button turns the
        /// hero until its release value arrives.
        /// </summary>
        private bool m_isTurningLeft;
        private bool m_isTurningRight;
        private Color m_currentSelectedColor;
        private Sprite m_currentSelectedType;
        /// <summary>
        /// Read-only: only ChangeBrushType, ChangeBrushColor, Eraser and PaintingMode change the
        /// brush color.
        /// </summary>
        public Color CurrentSelectedColor
        {
            get => m_currentSelectedColor;
        }
        public Sprite CurrentSelectedType
        {
            get => m_currentSelectedType;
        }

        /// <summary>
        /// Turns the hero 180 degrees per second around Y, scaled by frame time. If both flags are
        /// set, the left check wins and the right turn is ignored.
        /// </summary>
        void LateUpdate()
        {
            if (m_isTurningLeft)
            {
                ObjectList.Instance.Player.transform.Rotate(new Vector3(0, 180, 0) * Time.deltaTime);
            }
            else if (m_isTurningRight)
            {
                ObjectList.Instance.Player.transform.Rotate(new Vector3(0, -180, 0) * Time.deltaTime);
            }
        }
        /// <summary>
        /// Passing true calls ClearHero, which calls back here with false. That false stops the
        /// recursion, so for a new game this menu setup simply runs twice.
        /// </summary>
        public void SkinColorAndNameSelection(bool p_isCreatingNewGame)
        {
            if (p_isCreatingNewGame) ClearHero();

            ObjectList.Instance.NameInput.interactable = true;
            ObjectList.Instance.SkinColorsNameMenu.gameObject.SetActive(true);
            ObjectList.Instance.PaintingMenu.gameObject.SetActive(false);
            ObjectList.Instance.ClearPaintButton.interactable = false;
            ObjectList.Instance.UndoPaintButton.interactable = false;
            ObjectList.Instance.ReturnCustomizationButton.interactable = false;
        }
        /// <summary>
        /// Physics and colliders are switched here and switched back only by the closing branch of
        /// CustomizationMenu, so the two must stay in step if children are added or reordered.
        /// </summary>
        public void PaintingMode()
        {
            ObjectList.Instance.SkinColorsNameMenu.gameObject.SetActive(false);
            ObjectList.Instance.PaintingMenu.gameObject.SetActive(true);
            ObjectList.Instance.ClearPaintButton.interactable = true;
            ObjectList.Instance.UndoPaintButton.interactable = false;
            ObjectList.Instance.NameInput.interactable = false;
            ObjectList.Instance.ReturnCustomizationButton.interactable = true;
            // Kinematic stops physics from moving the hero while it is painted and rotated.
            ObjectList.Instance.Character.RBody.isKinematic = true;

            ObjectList.Instance.Player.GetComponent<Collider>().enabled = false;
            ObjectList.Instance.Player.transform.GetChild(4).GetComponent<Collider>().enabled = true;
            ObjectList.Instance.Player.transform.GetChild(9).GetComponent<Collider>().enabled = false;
            ObjectList.Instance.Player.transform.GetChild(10).GetComponent<Collider>().enabled = false;
            ObjectList.Instance.Player.transform.GetChild(11).GetComponent<Collider>().enabled = false;
            ObjectList.Instance.Player.transform.GetChild(12).GetComponent<Collider>().enabled = false;

            // Each time painting starts, the sliders reset to zero and the brush to black, so the
            // sliders and the preview image agree.
            ObjectList.Instance.RedColorSlider.value = 0;
            ObjectList.Instance.GreenColorSlider.value = 0;
            ObjectList.Instance.BlueColorSlider.value = 0;
            m_currentSelectedColor = Color.black;
            ObjectList.Instance.ResultColorImage.color = m_currentSelectedColor;
            // Always starts with the first brush sprite; this throws if m_brushTypes is empty.
            m_currentSelectedType = m_brushTypes[0];

            // Disables every collider under root child index 6; the closing branch of
            // CustomizationMenu re-enables the same set.
            Collider[] l_shopShoelfsColliders = transform.root.GetChild(6).GetComponentsInChildren<Collider>();
            for (int i = 0; i < l_shopShoelfsColliders.Length; i++)
            {
                l_shopShoelfsColliders[i].enabled = false;
            }
        }
        /// <summary>
        /// Three cases. With a name typed, a skin chosen and painting not yet open, the name is
        /// stored and the screen moves on to painting before the texture is saved. While painting,
        /// it only saves. Otherwise, for example with an empty name, the warning menu is shown and
        /// nothing is saved.
        /// </summary>
        public void SaveStep()
        {
            //Save skin painting
            if (ObjectList.Instance.NameInput.text != string.Empty && ObjectList.Instance.TexturePainter.CheckIfHasSkin() && !ObjectList.Instance.PaintingMenu.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.Character.ChangePlayerName(ObjectList.Instance.NameInput.text);
                PaintingMode();
                ObjectList.Instance.TexturePainter.SendMessage("SaveTexture");
            }
            else if (ObjectList.Instance.PaintingMenu.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.TexturePainter.SendMessage("SaveTexture");
            }
            else
            {
                ObjectList.Instance.EmptySelectionWarningMenu.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Also reloads the color from the preview image. After Eraser has swapped the brush color,
        /// picking a brush type brings back the slider color, because Eraser never touches that
        /// image. p_type must be a valid index into m_brushTypes.
        /// </summary>
        public void ChangeBrushType(int p_type)
        {
            m_currentSelectedType = m_brushTypes[p_type];
            m_currentSelectedColor = ObjectList.Instance.ResultColorImage.color;
        }
        public void ChangeBrushColor()
        {
            // Slider values go straight into the color channels, so sliders at 1, 0, 0 give opaque
            // red.
            float l_r = ObjectList.Instance.RedColorSlider.value;
            float l_g = ObjectList.Instance.GreenColorSlider.value;
            float l_b = ObjectList.Instance.BlueColorSlider.value;

            m_currentSelectedColor = new Color(l_r, l_g, l_b);
            ObjectList.Instance.ResultColorImage.color = m_currentSelectedColor;
        }
        /// <summary>
        /// Sets the brush to a fixed color looked up by the painter's SkinColorID. IDs outside 0 to
        /// 5 leave the current brush color unchanged. The preview image is not updated.
        /// </summary>
        public void Eraser()
        {
            switch (ObjectList.Instance.TexturePainter.SkinColorID)
            {
                case 0:
                    m_currentSelectedColor = new Color(1f, 0.88f, 0.75f);
                    break;
                case 1:
                    m_currentSelectedColor = new Color(0.88f, 0.69f, 0.53f);
                    break;
                case 2:
                    m_currentSelectedColor = new Color(0.73f, 0.51f, 0.31f);
                    break;
                case 3:
                    m_currentSelectedColor = new Color(0.69f, 0.4f, 0.2f);
                    break;
                case 4:
                    m_currentSelectedColor = new Color(0.4f, 0.3f, 0.23f);
                    break;
                case 5:
                    m_currentSelectedColor = new Color(0.99f, 0.76f, 0.18f);
                    break;
                default:
                    break;
            }
        }
        public void ClearHero()
        {
            // Passing false keeps this call from re-entering ClearHero.
            SkinColorAndNameSelection(false);
            ObjectList.Instance.ClearPaintingConfirmation.gameObject.SetActive(false);
            // Undoes the painter's last stroke, then sets skin color 0.
            ObjectList.Instance.TexturePainter.Undo();
            ObjectList.Instance.ReturnCustomizationButton.interactable = false;
            ObjectList.Instance.TexturePainter.ChangeSkinColor(0);
        }
        /// <summary>
        /// Values 0 and 1 start a left or right turn; values 2 and 3 stop them. Any other value
        /// does nothing.
        /// </summary>
        public void RotateHero(int p_side)
        {
            switch (p_side)
            {
                case 0:
                    m_isTurningLeft = true;
                    break;
                case 1:
                    m_isTurningRight = true;
                    break;
                case 2:
                    m_isTurningLeft = false;
                    break;
                case 3:
                    m_isTurningRight = false;
                    break;
            }
        }
        public void CustomizationMenu(bool p_isCreatingNewGame)
        {
            // The canvas's active state decides the direction: if hidden, the screen opens; if
            // shown, it closes.
            if (!ObjectList.Instance.CharacterCustomizationCanvas.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.MainMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.NewGameConfirmationPanel.gameObject.SetActive(false);
                ObjectList.Instance.CharacterCustomizationCanvas.gameObject.SetActive(true);

                // Zooms the menu camera on the hero with a narrow field of view. The closing
                // branch restores a field of view of 40 and the wider look-at offset.
                ObjectList.Instance.MainMenuCamera.transform.LookAt(ObjectList.Instance.Player.transform.position + new Vector3(-0.75f, 1f, 0));
                ObjectList.Instance.MainMenuCamera.fieldOfView = 15;

                if (p_isCreatingNewGame)
                {
                    // New game: clear the hero and name, reset save data, return gear to the shop,
                    // then give starting equipment. Any class other than GLADIATOR gets the
                    // spearman set.
                    SkinColorAndNameSelection(p_isCreatingNewGame);
                    ObjectList.Instance.NameInput.text = string.Empty;

                    ObjectList.Instance.SaveManager.NewGame();

                    ObjectList.Instance.EquipmentManager.ReturnEquipmentToShop();
                    if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    {
                        ObjectList.Instance.EquipmentManager.GladiatorStartingEquipment();
                    }
                    else
                    {
                        ObjectList.Instance.EquipmentManager.SpearmanStartingEquipment();
                    }
                }
                else
                {
                    // Editing an existing hero skips the name and skin step and goes straight to
                    // painting.
                    PaintingMode();
                }

                // Gear and two of the player parts are hidden, and the animator is frozen at speed
                // 0, so the hero holds still while painted.
                ObjectList.Instance.EquipmentManager.HideGear();
                ObjectList.Instance.PlayersParts[2].SetActive(false);
                ObjectList.Instance.PlayersParts[4].SetActive(false);
                ObjectList.Instance.Player.GetComponent<Animator>().speed = 0;

            }
            else
            {
                // The painted texture is saved before the screen closes, whichever step the player
                // was on.
                ObjectList.Instance.TexturePainter.SendMessage("SaveTexture");

                ObjectList.Instance.CharacterCustomizationCanvas.gameObject.SetActive(false);
                ObjectList.Instance.MainMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.MainMenuCamera.fieldOfView = 40;
                ObjectList.Instance.MainMenuCamera.transform.LookAt(ObjectList.Instance.Player.transform.position + new Vector3(-2, 1, 0));
                // Reverses PaintingMode's collider and physics changes: the body and children 9 to
                // 12 get colliders back, child 4 loses its collider, and the rigidbody is no
                // longer kinematic.
                ObjectList.Instance.Player.GetComponent<Collider>().enabled = true;
                ObjectList.Instance.Player.transform.GetChild(9).GetComponent<Collider>().enabled = true;
                ObjectList.Instance.Player.transform.GetChild(10).GetComponent<Collider>().enabled = true;
                ObjectList.Instance.Player.transform.GetChild(11).GetComponent<Collider>().enabled = true;
                ObjectList.Instance.Player.transform.GetChild(12).GetComponent<Collider>().enabled = true;
                ObjectList.Instance.Player.transform.GetChild(4).GetComponent<Collider>().enabled = false;
                ObjectList.Instance.Character.RBody.isKinematic = false;

                ObjectList.Instance.EquipmentManager.ShowGear();
                ObjectList.Instance.PlayersParts[2].SetActive(true);
                ObjectList.Instance.PlayersParts[4].SetActive(true);
                ObjectList.Instance.Player.GetComponent<Animator>().speed = 1;

                ObjectList.Instance.Player.transform.rotation = new Quaternion(0, 180, 0, 0);

                Collider[] l_shopShoelfsColliders = transform.root.GetChild(6).GetComponentsInChildren<Collider>();
                for (int i = 0; i < l_shopShoelfsColliders.Length; i++)
                {
                    l_shopShoelfsColliders[i].enabled = true;
                }

                // The game is saved after the texture. The play button is enabled only once the
                // save file exists on disk; otherwise its state is left as it was.
                ObjectList.Instance.SaveManager.Save();
                if (File.Exists(Application.persistentDataPath + "/game2.dat"))
                {
                    ObjectList.Instance.PlayButton.interactable = true;
                }
            }
            // Runs on both opening and closing.
            ObjectList.Instance.MainManager.MenuHandler(8);
        }
    }
}
