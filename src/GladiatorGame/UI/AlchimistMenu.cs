/*
 * Tracks the player's health and stamina potion counts and keeps the shop's buy buttons, the
 * in-combat use buttons and their quantity and cooldown texts in step with those counts.
 * _StartAlchimistMenu sets the caps and price that CheckIfPlayerHasMaximum reads, so it needs to
 * run before the shop is opened. Buying raises a count through UpdatePotionsStatus, and the
 * PotionCooldown coroutine lowers it, then locks the use button for ten seconds. A save load
 * overwrites both counts through UpdatePotionsInventory.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using GladiatorGame.Manager;
namespace GladiatorGame.UI
{
    public class AlchimistMenu : MonoBehaviour
    {
        /// <summary>
        /// Counts of owned potions, read by the buy checks, the use buttons and the public getters
        /// below.
        /// </summary>
        private int m_healthPotions, m_staminaPotions;
        /// <summary>
        /// Caps and price stay zero until _StartAlchimistMenu assigns them.
        /// </summary>
        private int m_maxHealthPotions, m_maxStaminaPotions, m_potionCost;
        public void _StartAlchimistMenu()
        {
            m_maxHealthPotions = 5;
            m_maxStaminaPotions = 5;
            m_potionCost = 50;
            // Use buttons are only locked here when both counts are zero; otherwise their state is
            // left as is.
            if (m_healthPotions == 0 && m_staminaPotions == 0)
            {
                ObjectList.Instance.HealthPotionButton.interactable = false;
                ObjectList.Instance.StaminaPotionButton.interactable = false;
            }
        }

        /// <summary>
        /// Type 0 heals and type 1 boosts; any other value does nothing. SendMessage calls the
        /// named method on every component of the character's GameObject.
        /// </summary>
        public void UsePotion(int p_potion)
        {
            if (p_potion == 0)
            {
                ObjectList.Instance.Character.SendMessage("PotionHealPlayer");// this message is sent to the player script.
            }
            else if (p_potion == 1)
            {
                ObjectList.Instance.Character.SendMessage("PotionBoostPlayer");
            }
        }

        public void CheckIfPlayerHasMaximum()
        {
            ObjectList.Instance.GoldAmountText[1].text = ObjectList.Instance.MainManager.GoldAmount.ToString();
            // A count above max - 1 means the cap is reached. With a cap of 5 and a price of 50,
            // four potions and 60 gold keep the button enabled, while five potions or 40 gold
            // disable it.
            if (m_healthPotions > m_maxHealthPotions - 1 || ObjectList.Instance.MainManager.GoldAmount < m_potionCost)
            {
                ObjectList.Instance.BuyHealthPotionsButton.interactable = false;
            }
            else
            {
                ObjectList.Instance.BuyHealthPotionsButton.interactable = true;
            }

            if (m_staminaPotions > m_maxStaminaPotions - 1 || ObjectList.Instance.MainManager.GoldAmount < m_potionCost)
            {
                ObjectList.Instance.BuyStaminaPotionsButton.interactable = false;
            }
            else
            {
                ObjectList.Instance.BuyStaminaPotionsButton.interactable = true;
            }
        }

        public void BuyPotion(int p_type)
        {
            // Purchases are only allowed outside combat.
            if (!ObjectList.Instance.MainManager.CombatIsOn)
            {
                ObjectList.Instance.MainManager.GoldSpent(3);
                UpdatePotionsStatus(p_type);
                // Runs after the count changes so the buy buttons reflect the new total and gold.
                CheckIfPlayerHasMaximum();

                if (p_type == 0)
                {
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(35);
                }
                else if (p_type == 1)
                {
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(36);
                }
            }
        }

        /// <summary>
        /// Raising a count always unlocks that potion's use button.
        /// </summary>
        private void UpdatePotionsStatus(int p_type)
        {
            if (p_type == 0)
            {
                m_healthPotions++;
                ObjectList.Instance.HealthPotionButton.interactable = true;
                ObjectList.Instance.HealthPotionQuantityText.text = m_healthPotions.ToString();
            }
            else if (p_type == 1)
            {
                m_staminaPotions++;
                ObjectList.Instance.StaminaPotionButton.interactable = true;
                ObjectList.Instance.StaminaPotionQuantityText.text = m_staminaPotions.ToString();
            }
        }

        /// <summary>
        /// Start this with StartCoroutine; each yield pauses it for one second of game time.
        /// </summary>
        public IEnumerator PotionCooldown(int p_type)  // Update inventory and potion cooldowns...
        {
            if (p_type == 0)
            {
                m_healthPotions--;
                ObjectList.Instance.HealthPotionButton.interactable = false;
                ObjectList.Instance.HealthPotionQuantityText.text = m_healthPotions.ToString();
            }
            else if (p_type == 1)
            {
                m_staminaPotions--;
                ObjectList.Instance.StaminaPotionButton.interactable = false;
                ObjectList.Instance.StaminaPotionQuantityText.text = m_staminaPotions.ToString();
            }

            // The text shows 10 down to 1, each for one second, then is cleared when the loop
            // ends.
            int t_secondsLeft = 10;
            while (t_secondsLeft > 0)
            {
                if (p_type == 0) ObjectList.Instance.HealthPotionCooldownText.text = t_secondsLeft.ToString();
                else ObjectList.Instance.StaminaPotionCooldownText.text = t_secondsLeft.ToString();

                yield return new WaitForSeconds(1);
                t_secondsLeft--;
            }
            if (p_type == 0)
            {
                ObjectList.Instance.HealthPotionCooldownText.text = string.Empty;
                // The button is unlocked again only if potions remain, so using the last one
                // leaves it disabled.
                if (m_healthPotions > 0)
                {
                    ObjectList.Instance.HealthPotionButton.interactable = true;
                }
            }
            else if (p_type == 1)
            {
                ObjectList.Instance.StaminaPotionCooldownText.text = string.Empty;
                if (m_staminaPotions > 0)
                {
                    ObjectList.Instance.StaminaPotionButton.interactable = true;
                }
            }
        }

        /// <summary>
        /// The method only changes anything while a save is loading. p_info[0] is the health count
        /// and p_info[1] the stamina count.
        /// </summary>
        public void UpdatePotionsInventory(int[] p_info)
        {
            
            if (ObjectList.Instance.SaveManager.IsLoading)
            {
                m_healthPotions = p_info[0];
                m_staminaPotions = p_info[1];

                ObjectList.Instance.HealthPotionQuantityText.text = m_healthPotions.ToString();
                ObjectList.Instance.StaminaPotionQuantityText.text = m_staminaPotions.ToString();

                // Each use button is enabled only when at least one potion of that type is owned.
                if (m_healthPotions < 1)
                {
                    ObjectList.Instance.HealthPotionButton.interactable = false;
                }
                else
                {
                    ObjectList.Instance.HealthPotionButton.interactable = true;
                }

                if (m_staminaPotions < 1)
                {
                    ObjectList.Instance.StaminaPotionButton.interactable = false;
                }
                else
                {
                    ObjectList.Instance.StaminaPotionButton.interactable = true;
                }
            }
        }

        public void AlchimistPanel()
        {
            // The menu image's visibility decides whether the call opens or closes the panel.
            if (!ObjectList.Instance.AlchimistMenuImage.gameObject.activeInHierarchy)
            {
                // While the panel is open, the help button takes the place of the hidden options
                // button.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.OptionsButton.transform.position;
                // The buy buttons are refreshed before the panel is shown so they match the
                // current gold.
                ObjectList.Instance.AlchimistMenu.CheckIfPlayerHasMaximum();
                ObjectList.Instance.AlchimistMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);
            }
            else
            {
                // On closing, the help button goes back to its stored position and the hidden HUD
                // elements are shown again.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.HelpButtonOriginalPos;
                ObjectList.Instance.AlchimistMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.Joystick.gameObject.SetActive(true);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);

            }
            // Both opening and closing pass the same value to MenuHandler.
            ObjectList.Instance.MainManager.MenuHandler(3);
        }
        public int PotionCost { get { return m_potionCost; } }
        public int HealthPotions { get { return m_healthPotions; } }
        public int StaminaPotions { get { return m_staminaPotions; } }
    }
}
