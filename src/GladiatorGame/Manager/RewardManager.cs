/*
 * Drives the reward screens through the shared ObjectList singleton. RewardVideoMenu and
 * RewardInfoMenu each toggle a panel against the HUD and report every toggle to
 * MainManager.MenuHandler. RewardEvent is a two-press button handler that reads its stage from the
 * button label: the first press opens the chest and calls GenerateRandomReward, and the second
 * claims through MainManager and closes the panel. GenerateRandomReward pays gold based on combat
 * wins and the current city, or raises the quality of a random owned item, and stores the gold in
 * m_goldReward for GoldReward. TournamentEpicReward shows a city's tournament text or forces one
 * armor piece of that city to quality 3.
 */
using GladiatorGame.Character;
using GladiatorGame.Equipment;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GladiatorGame.Manager
{
    public class RewardManager : MonoBehaviour
    {
        /// <summary>
        /// Gold from the last chest roll. It is set to 0 at the start of each roll, so a roll that
        /// upgrades an item leaves it at 0.
        /// </summary>
        int m_goldReward;

        /// <summary>
        /// Toggles the video offer panel: if the panel is hidden it is shown and the HUD is hidden,
        /// otherwise the reverse. Both paths then report to MenuHandler.
        /// </summary>
        public void RewardVideoMenu()
        {
            if(!ObjectList.Instance.RewardVideoMenuImage.gameObject.activeInHierarchy)
            {
                // The help button takes the options button's place while that button is hidden.
                // The closing branch puts it back at HelpButtonOriginalPos, so the two branches
                // must stay paired.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.OptionsButton.transform.position;

                ObjectList.Instance.RewardVideoMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);

                // Before the video is watched, the offer text for the hero class and language is
                // shown with children 1 and 2. After it is watched, only child 3 and a silent line
                // appear.
                if (!ObjectList.Instance.MainManager.HasAlreadyWatchedRewardVideo)
                {
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        if(ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            ObjectList.Instance.WeirdGuyText.text = "Hey Gladiator! If you watch this short video, I will give you a Lootbox as a reward!";
                        else
                            ObjectList.Instance.WeirdGuyText.text = "Hey Spartan! If you watch this short video, I will give you a Lootbox! as a reward!";
                    }
                    else
                    {
                        if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            ObjectList.Instance.WeirdGuyText.text = "Hey Gladiateur! Si tu regardes ce court vidéo, je vais te récompenser avec un coffre!";
                        else
                            ObjectList.Instance.WeirdGuyText.text = "Hey Spartiate! Si tu regardes ce court vidéo, je vais te récompenser avec un coffre!";
                    }

                    // Children are picked by sibling index, so reordering them under the panel
                    // changes which ones appear.
                    ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(1).gameObject.SetActive(true);
                    ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(2).gameObject.SetActive(true);
                    ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(3).gameObject.SetActive(false);
                }
                else
                {
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.WeirdGuyText.text = "*Stares deeply at you*";
                    else
                        ObjectList.Instance.WeirdGuyText.text = "*Vous regarde profondément*";

                    ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(1).gameObject.SetActive(false);
                    ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(2).gameObject.SetActive(false);
                    ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(3).gameObject.SetActive(true);
                }
            }
            else
            {
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.HelpButtonOriginalPos;

                ObjectList.Instance.RewardVideoMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.Joystick.gameObject.SetActive(true);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);
            }

            // Reached on both opening and closing, so MenuHandler sees every toggle.
            ObjectList.Instance.MainManager.MenuHandler((int)e_MENU_TYPE.REWARD_VIDEO_MENU);
        }

        /// <summary>
        /// Opens the info panel with a closed chest and an Open label only when the panel is
        /// hidden, the video was watched and the reward is unclaimed. Any other call closes it,
        /// which is how RewardEvent dismisses it after a claim.
        /// </summary>
        public void RewardInfoMenu()
        {
            if(!ObjectList.Instance.RewardInfoMenu.gameObject.activeInHierarchy 
                && ObjectList.Instance.MainManager.HasAlreadyWatchedRewardVideo 
                && !ObjectList.Instance.MainManager.HasClaimedReward)
            {
                ObjectList.Instance.RewardInfoMenu.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);
                ObjectList.Instance.GoldRewardAdImage.gameObject.SetActive(false);
                ObjectList.Instance.RewardAdText.gameObject.SetActive(false);
                ObjectList.Instance.ClosedChestImage.gameObject.SetActive(true);
                
                // RewardEvent reads this label as its state, so the exact wording in each language
                // matters.
                if(ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.RewardAdButtonText.text = "Open";
                else
                    ObjectList.Instance.RewardAdButtonText.text = "Ouvrir";
            }else
            {
                ObjectList.Instance.RewardInfoMenu.gameObject.SetActive(false);
                ObjectList.Instance.OpenedChestImage.gameObject.SetActive(false);
                ObjectList.Instance.GoldRewardAdImage.gameObject.SetActive(false);

                // The HUD stays hidden while the combat-over screen is up, so closing this panel
                // over that screen doesn't bring back the joystick and gold display.
                if(!ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy)
                {
                    ObjectList.Instance.Joystick.gameObject.SetActive(true);
                    ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                    ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                    ObjectList.Instance.OptionsButton.gameObject.SetActive(true);
                }
            }

            ObjectList.Instance.MainManager.MenuHandler((int)e_MENU_TYPE.REWARD_INFO_MENU);
        }

        /// <summary>
        /// Acts on the label text rather than a flag. Open or Ouvrir opens the chest, rolls, and
        /// switches the label to a claim word; Claim or Réclamer claims and closes the panel. A
        /// label outside these four, or an already claimed reward, makes the call do nothing.
        /// </summary>
        public void RewardEvent()
        {
            if (!ObjectList.Instance.MainManager.HasClaimedReward 
                && (ObjectList.Instance.RewardAdButtonText.text == "Open" || ObjectList.Instance.RewardAdButtonText.text == "Ouvrir"))
            {
                ObjectList.Instance.GoldRewardAdImage.gameObject.SetActive(false);
                ObjectList.Instance.ClosedChestImage.gameObject.SetActive(false);
                ObjectList.Instance.OpenedChestImage.gameObject.SetActive(true);

                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.RewardAdButtonText.text = "Claim";
                else
                    ObjectList.Instance.RewardAdButtonText.text = "Réclamer";

                // Runs after the chest images are swapped, so a gold roll can replace the opened
                // chest with the gold image.
                GenerateRandomReward();
            }
            else if (!ObjectList.Instance.MainManager.HasClaimedReward && (ObjectList.Instance.RewardAdButtonText.text == "Claim" || ObjectList.Instance.RewardAdButtonText.text == "Réclamer"))
            {
                // RewardInfoMenu is called while the panel is still active, so it takes its
                // closing branch.
                ObjectList.Instance.MainManager.ClaimReward();
                RewardInfoMenu();
            }
        }

        /// <summary>
        /// Rolls the chest. Random.Range with ints excludes the upper bound, so t_roll is 0 to 9 and
        /// gold comes up 8 times in 10. Otherwise one owned item may gain quality.
        /// </summary>
        void GenerateRandomReward()
        {
            int t_roll = Random.Range(0, 10);
            // Cleared before any branch, so an item upgrade, or an item with neither Armor nor
            // Weapon, reports no gold.
            m_goldReward = 0;
            if (t_roll < 8)
            {
                switch(ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                {
                    case e_CITIES.CITY1:
                    {
                        // Integer division runs first. With 4, 2 and 1 wins, the sum 7 divides to
                        // 2, giving 2 × 50 + 50 = 150 gold. Any sum under 3 gives the minimum of
                        // 50.
                        m_goldReward = (((ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3)
                            / 3) * 50) + 50;
                        break;
                    }
                    case e_CITIES.CITY2:
                        {
                            // The same base scaled by 1.9 and then truncated by the cast, so a
                            // base of 150 gives about 285.
                            m_goldReward = (int)(((((ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3)
                            / 3) * 50) + 50)*1.9f);
                            break;
                        }
                    case e_CITIES.CITY3:
                        {
                            // The third city scales by 3.8, so a base of 150 gives about 570. A
                            // location that matches none of the cases leaves the gold at 0.
                            m_goldReward = (int)(((((ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3)
                            / 3) * 50) + 50) * 3.8f);
                            break;
                        }
                }

                ObjectList.Instance.RewardAdText.color = Color.white;
                ObjectList.Instance.RewardAdText.text = m_goldReward.ToString();
                ObjectList.Instance.GoldRewardAdImage.gameObject.SetActive(true);
                // The gold image replaces the opened chest only on a gold roll; an item roll keeps
                // the chest visible.
                ObjectList.Instance.OpenedChestImage.gameObject.SetActive(false);
            }
            else
            {
                // The roll is drawn from 0 to 99. Values under 80 give quality 1 (80%), 80 to 94
                // give 2 (15%), and 95 to 99 give 3 (5%). The text colour follows: green, blue,
                // then magenta.
                int qualityNb = 0;
                int t_qualityRoll = Random.Range(0, 100);
                Color t_qualityColor = Color.green;

                if (t_qualityRoll < 80)
                {
                    qualityNb = 1;
                }
                else if (t_qualityRoll < 95)
                {
                    qualityNb = 2;
                    t_qualityColor = Color.blue;
                }
                else if (t_qualityRoll < 100)
                {
                    // Random.Range(0, 100) never returns 100, so this test always holds once the
                    // earlier ones fail.
                    qualityNb = 3;
                    t_qualityColor = Color.magenta;
                }

                // Picks any owned item with equal odds, whether it is armor, a weapon or something
                // else.
                t_roll = Random.Range(0, ObjectList.Instance.PlayerOwnedEquipment.Count);
        
                if(ObjectList.Instance.PlayerOwnedEquipment[t_roll].GetComponent<Armor>())
                {
                    Armor temporaryArmor = ObjectList.Instance.PlayerOwnedEquipment[t_roll].GetComponent<Armor>();

                    // If the item is already at or above the rolled quality, the roll turns into
                    // gold instead. For example, quality 2 armor pays gold on a quality roll of 1
                    // or 2 and is upgraded only on a 3.
                    if (temporaryArmor.ArmorQuality >= qualityNb)
                    {
                        // Armor above tier 2 pays a quarter of its value, so an ArmorValue of 400
                        // gives 100. Lower tiers use the combat-win formula without the city
                        // multiplier.
                        if((int)temporaryArmor.ArmorTier > 2)
                            m_goldReward = (int)(temporaryArmor.ArmorValue * 0.25f);
                        else
                            m_goldReward = (((ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3)
                            / 3) * 50) + 50;

                        ObjectList.Instance.RewardAdText.color = Color.white;
                        ObjectList.Instance.RewardAdText.text = m_goldReward.ToString();
                        ObjectList.Instance.OpenedChestImage.gameObject.SetActive(false);
                        ObjectList.Instance.GoldRewardAdImage.gameObject.SetActive(true);
                    }else
                    {
                        // Unity's SendMessage does not reach components on an inactive object, so
                        // the item is switched on only for the call and then switched off again,
                        // which keeps its prior state.
                        if(!temporaryArmor.gameObject.activeInHierarchy)
                        {
                            temporaryArmor.gameObject.SetActive(true);
                            temporaryArmor.SendMessage("UpdateArmorQuality", qualityNb);
                            temporaryArmor.gameObject.SetActive(false);
                        }
                        else
                        {
                            // For an active item, bonus stats are recomputed right after the
                            // upgrade so the totals reflect the new quality.
                            temporaryArmor.SendMessage("UpdateArmorQuality", qualityNb);
                            ObjectList.Instance.EquipmentManager.UpdateEquipmentBonusStats();
                        }

                        // Shows the item name in the quality colour. The opened chest stays up
                        // because no gold image is shown on this path.
                        ObjectList.Instance.RewardAdText.color = t_qualityColor;
                        ObjectList.Instance.RewardAdText.text = temporaryArmor.name;
                    }
                        
                }else if (ObjectList.Instance.PlayerOwnedEquipment[t_roll].GetComponent<Weapon>())
                {
                    Weapon temporaryWeapon = ObjectList.Instance.PlayerOwnedEquipment[t_roll].GetComponent<Weapon>();

                    if(temporaryWeapon.WeaponQuality >= qualityNb)
                    {
                        // Weapons use a lower threshold than armor: above tier 1 they pay a
                        // quarter of WeaponValue, so a WeaponValue of 200 gives 50.
                        if((int)temporaryWeapon.WeaponTier > 1)
                            m_goldReward = (int)(temporaryWeapon.WeaponValue * 0.25f);
                        else
                            m_goldReward = (((ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3)
                            / 3) * 50) + 50;

                        ObjectList.Instance.RewardAdText.color = Color.white;
                        ObjectList.Instance.RewardAdText.text = m_goldReward.ToString();
                        ObjectList.Instance.GoldRewardAdImage.gameObject.SetActive(true);
                        ObjectList.Instance.OpenedChestImage.gameObject.SetActive(false);
                    }else
                    {
                        // Same enable, message, disable sequence as the armor branch, for the same
                        // reason.
                        if (!temporaryWeapon.gameObject.activeInHierarchy)
                        {
                            temporaryWeapon.gameObject.SetActive(true);
                            temporaryWeapon.SendMessage("UpdateWeaponQuality", qualityNb);
                            temporaryWeapon.gameObject.SetActive(false);
                        }
                        else
                        {
                            temporaryWeapon.SendMessage("UpdateWeaponQuality", qualityNb);
                            ObjectList.Instance.EquipmentManager.UpdateEquipmentBonusStats();
                        }

                        ObjectList.Instance.RewardAdText.color = t_qualityColor;
                        ObjectList.Instance.RewardAdText.text = temporaryWeapon.name;
                    }
                    
                }
            }

            // Shown on every path. An item with neither component leaves whatever text the label
            // already held.
            ObjectList.Instance.RewardAdText.gameObject.SetActive(true);
        }

        void ResetGoldReward()
        {
            // Returns the stored gold to 0, the same value each roll starts from.
            m_goldReward = 0;
        }

        /// <summary>
        /// Tournament reward for the current city. A win count of exactly 1 shows that city's
        /// unlock text with a claim label. Any other count, including 0, upgrades one random armor
        /// piece unlocked in that city to quality 3. Weapons are never counted or upgraded here.
        /// </summary>
        void TournamentEpicReward()
        {
            int cityNb = 0;
            bool wonTournament = false;

            switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
            {
                case e_CITIES.CITY1:
                    cityNb = 1;

                    // Only a count equal to 1 leads to the unlock text; 0 or 2 or more takes the
                    // armor route.
                    if (ObjectList.Instance.MainManager.FirstTournamentWins == 1)
                    {
                        wonTournament = true;
                    }
                    break;
                case e_CITIES.CITY2:
                    cityNb = 2;
                    if (ObjectList.Instance.MainManager.SecondTournamentWins == 1)
                    {
                        wonTournament = true;
                    }
                    break;
                case e_CITIES.CITY3:
                    cityNb = 3;
                    if (ObjectList.Instance.MainManager.ThirdTournamentWins == 1)
                    {
                        wonTournament = true;
                    }
                    break;
            }

            if(wonTournament)
            {
                ObjectList.Instance.RewardInfoMenu.gameObject.SetActive(true);
                ObjectList.Instance.OpenedChestImage.gameObject.SetActive(true);

                if (cityNb == 1)
                {
                    ObjectList.Instance.RewardAdText.color = Color.green;
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.RewardAdText.text = "You can now travel to Imperial City! You can also upgrade one of your basic attack from the Talents panel.";
                    else
                        ObjectList.Instance.RewardAdText.text = "Vous pouvez maintenant voyager à la Cité Impériale! Vous pouvez également améliorer une de vos attaques de base directement du menu de Talents.";
                }
                else if (cityNb == 2)
                {
                    ObjectList.Instance.RewardAdText.color = Color.green;
                    // In the second city the text depends on the hero class, and only the
                    // non-Spartan text also announces the Spartan class unlock.
                    if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.RewardAdText.text = "You can now travel to the Royal Capital! You can also upgrade your other basic attack from the Talents panel.";
                        else
                            ObjectList.Instance.RewardAdText.text = "Vous pouvez maintenant voyager à la Capitale Royale! Vous avez également reçu un autre point pour améliorer une de vos attaques.";
                    }
                    else
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.RewardAdText.text = "You can now travel to the Royal Capital! You have unlocked the Spartan class and can also upgrade your other basic attack from the Talents panel.";
                        else
                            ObjectList.Instance.RewardAdText.text = "Vous pouvez maintenant voyager à la Capitale Royale! Vous avez débloqué la classe du Spartiate et un autre point pour améliorer une de vos attaques!";
                    }
                }
                else if (cityNb == 3)
                {
                    ObjectList.Instance.RewardAdText.color = new Color(0.96f, 0.44f, 0.04f);
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.RewardAdText.text = "Congratulations on defeating the Emperor! You can now upgrade your special attack and show everybody who's the Ultimate Champion!";
                    else
                        ObjectList.Instance.RewardAdText.text = "Félicitations pour avoir vaincu l'Empereur! Vous pouvez maintenant améliorer votre attaque spéciale et montrer à tout le monde qui est le Champion Ultime!";
                }

                ObjectList.Instance.RewardAdText.gameObject.SetActive(true);

                // The label goes straight to a claim word, so RewardEvent treats the next press as
                // a claim without rolling.
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.RewardAdButtonText.text = "Claim";
                else
                    ObjectList.Instance.RewardAdButtonText.text = "Réclamer";
            }else
            {
                int totalEquipment = 0;
                int totalLegendaryEquipment = 0;

                // Counts the armor from this city and how many of those pieces are already quality
                // 3, so the search below runs only when a candidate exists.
                for (int i = 0; i < ObjectList.Instance.PlayerOwnedEquipment.Count; i++)
                {
                    if (ObjectList.Instance.PlayerOwnedEquipment[i].GetComponent<Armor>())
                    {
                        Armor temporaryArmor = ObjectList.Instance.PlayerOwnedEquipment[i].GetComponent<Armor>();

                        if (temporaryArmor.CityUnlock == cityNb)
                        {
                            totalEquipment++;

                            if (temporaryArmor.ArmorQuality == 3)
                                totalLegendaryEquipment++;
                        }
                    }
                }

                // Ensures the random search has at least one armor piece from this city under
                // quality 3 to find. With 4 pieces that are all legendary, the reward is skipped
                // and no panel is shown.
                if(totalLegendaryEquipment < totalEquipment)
                {
                    int t_itemID = 0;
                    bool keepLooking = true;
                    // Redraws from the whole owned list until it hits a match, so each draw
                    // succeeds with a chance of candidate count over list size.
                    while (keepLooking)
                    {
                        t_itemID = Random.Range(0, ObjectList.Instance.PlayerOwnedEquipment.Count);
                        if (ObjectList.Instance.PlayerOwnedEquipment[t_itemID].GetComponent<Armor>())
                        {
                            Armor temporaryArmor = ObjectList.Instance.PlayerOwnedEquipment[t_itemID].GetComponent<Armor>();
                            if (temporaryArmor.CityUnlock == cityNb && temporaryArmor.ArmorQuality < 3)
                            {
                                // The same brief activation around SendMessage as in the chest
                                // roll, so an inactive piece still receives the quality change.
                                if (!temporaryArmor.gameObject.activeInHierarchy)
                                {
                                    temporaryArmor.gameObject.SetActive(true);
                                    temporaryArmor.SendMessage("UpdateArmorQuality", 3);
                                    temporaryArmor.gameObject.SetActive(false);
                                }
                                else
                                {
                                    temporaryArmor.SendMessage("UpdateArmorQuality", 3);
                                    ObjectList.Instance.EquipmentManager.UpdateEquipmentBonusStats();
                                }

                                // The panel is opened only after a piece has been upgraded, so it
                                // never shows without a named item.
                                ObjectList.Instance.RewardInfoMenu.gameObject.SetActive(true);
                                ObjectList.Instance.OpenedChestImage.gameObject.SetActive(true);
                                ObjectList.Instance.RewardAdText.color = Color.magenta;
                                ObjectList.Instance.RewardAdText.text = temporaryArmor.name;
                                ObjectList.Instance.RewardAdText.gameObject.SetActive(true);

                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.RewardAdButtonText.text = "Claim";
                                else
                                    ObjectList.Instance.RewardAdButtonText.text = "Réclamer";

                                // Ends the loop after one piece is upgraded, so only a single item
                                // is rewarded.
                                keepLooking = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read-only access to the last computed gold. It is 0 before any roll, after a reset, and
        /// after a roll that upgraded an item.
        /// </summary>
        public int GoldReward
        {
            get { return m_goldReward; }
        }
    }
}
