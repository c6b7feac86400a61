/*
 * Runs the blacksmith shop. It sorts every equipment object under a shared parent into
 * per-category lists, then lets the player browse one category at a time and buy, equip, unequip
 * or gamble on quality upgrades. It also toggles the shop scene on and off. Apart from the lists
 * and the selection fields, everything it touches (UI widgets, cameras, other managers) is reached
 * through ObjectList.Instance. _StartShopManager must run first, and SelectedCategoryOptions picks
 * a list and index. Most later actions end in ShowSelectedItemInfo, which redraws the panel and
 * buttons from that selection.
 */
using UnityEngine;
using System.Collections;
using GladiatorGame.Equipment;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// This class is for any changes related to the equipment in the shop, including stats of items and their current status (Owned/Not Owned)
/// </summary>
namespace GladiatorGame.Manager
{
    /// <summary>
    /// Keeps the shop selection as three indices plus the cost of the item on show, and the methods
    /// read these fields rather than passing them along. The category is 0 to 3 for armor, helmet,
    /// shield and weapon. The weapon sub-type is 0 to 2 for sword, blunt and spear. The third index
    /// is the item's position in the current list.
    /// </summary>
    public class ShopManager : MonoBehaviour
    {
		/// <summary>
		/// The category ID of the selected equipment
		/// </summary>
        int m_selectedCategoryID;

		/// <summary>
		/// The item ID of the selected equipment
		/// </summary>
        int m_selectedItemIDInList;

		/// <summary>
		/// The weapon sub category ID of the selected equipment
		/// </summary>
        int m_selectedSubTypeWeaponCategoryID;

		/// <summary>
		/// The cost of the upgrade or purchase of the selected equipment
		/// </summary>
        int m_purchaseCost;

		/// <summary>
		/// In the blacksmith section, if equipment is ready to be upgraded to epic, this becomes true;
		/// </summary>
        bool m_isInChallengeOption;

        /// <summary>
        /// Kills needed in the blacksmith challenge, (WeaponTier + 1) * 4, so tier 1 gives 8.
        /// ShowUpgradeInfo sets it only when it offers a challenge, so otherwise it keeps its last
        /// value.
        /// </summary>
        int m_blacksmithChallengeKills;
        /// <summary>
        /// Seconds allowed for that challenge, (WeaponTier + 1) * 15 + 30, so tier 1 gives 2 * 15 +
        /// 30 = 60. Both challenge values are read through the properties at the end of the class.
        /// </summary>
        float m_blacksmithChallengeTime;

        /// <summary>
        /// Cached by _StartShopManager and null until then. The shop camera looks at this point
        /// plus (1, 1, 0) when the shop opens or the player steps back to the category buttons.
        /// </summary>
        Transform m_blacksmithPos;

        /// <summary>
        /// Current list of selected equipment, based on the category chosen in the shop
        /// </summary>
        List<GameObject> m_currentSelectedList = new List<GameObject>();

        /// <summary>
        /// List of all armors
        /// </summary>
        List<GameObject> m_armorList = new List<GameObject>();

        /// <summary>
        /// List of all helmets
        /// </summary>
        List<GameObject> m_helmetList = new List<GameObject>();

        /// <summary>
        /// List of all shields
        /// </summary>
        List<GameObject> m_shieldList = new List<GameObject>();
        /// <summary>
        /// Weapon lists by sub-type. Category 3 browses one of them at a time, and
        /// m_selectedSubTypeWeaponCategoryID values 0, 1 and 2 name the sword, blunt and spear
        /// lists in that order.
        /// </summary>
        List<GameObject> m_swordList = new List<GameObject>();
        List<GameObject> m_bluntList = new List<GameObject>();
        /// <summary>
        /// Spears are displayed at ShopEquipmentPos[4] rather than at the weapon category's own
        /// slot.
        /// </summary>
        List<GameObject> m_spearList = new List<GameObject>();

		
        /// <summary>
        /// Fills the shop with equipment and sorts them to the appropriate lists
        /// </summary>
        public void _StartShopManager()
        {
            // The coroutine runs up to its first yield now and does the sorting only after the
            // frame ends, so anything that reads the category lists in this same frame finds them
            // empty.
            StartCoroutine(CreateFullShopEquipmentList());
            // Fixed child path from the scene root: child 6, then 3, then 1, then 1. Reordering
            // any of these hierarchies changes which Transform is cached, and a missing index
            // makes GetChild throw.
            m_blacksmithPos = transform.root.GetChild(6).GetChild(3).GetChild(1).GetChild(1);
        }

		/// <summary>
        /// Waits one frame to fully add and translate the equipment earlier
        /// </summary>
        IEnumerator CreateFullShopEquipmentList()
        {
			// Resumes only after the current frame has finished rendering, so the child count
			// below is read at that point rather than when the coroutine was started.
			yield return new WaitForEndOfFrame();

            // Counted once before the loop, so children added to the parent later are not picked
            // up.
            int t_equipmentCount = ObjectList.Instance.AllGameEquipmentParent.transform.childCount;

            for (int i = 0; i < t_equipmentCount; i++)
            {
                // Appends, then reads the item back with index i. AllGameEquipment must therefore
                // be empty when this starts, or earlier entries would shift the indices and the
                // wrong objects would be sorted.
                ObjectList.Instance.AllGameEquipment.Add(ObjectList.Instance.AllGameEquipmentParent.transform.GetChild(i).gameObject);
				// Stores the object's name as its English name, which stays in step index by index
				// with AllGameEquipment when both lists start empty.
				ObjectList.Instance.TranslationManager.EquipmentNamesEnglish.Add(ObjectList.Instance.AllGameEquipment[i].name);
				// Every item starts hidden. ShowSelectedItemInfo activates only the one being
				// viewed.
				ObjectList.Instance.AllGameEquipment[i].SetActive(false);
				
				// An item with an Armor component goes to an armor list, and any other item is
				// treated as a weapon. Each child must carry one of the two components, or
				// GetComponent<Weapon>() returns nothing and reading WeaponSubType throws.
				if (ObjectList.Instance.AllGameEquipment[i].GetComponent<Armor>())
                {
                    // An ArmorType outside these three cases matches nothing, so the item stays in
                    // AllGameEquipment but appears in no shop list.
                    switch (ObjectList.Instance.AllGameEquipment[i].GetComponent<Armor>().ArmorType)
                    {
                        case e_ARMORTYPE.ARMOR:
                            m_armorList.Add(ObjectList.Instance.AllGameEquipment[i]);
                            break;
                        case e_ARMORTYPE.HELMET:
                            m_helmetList.Add(ObjectList.Instance.AllGameEquipment[i]);
                            break;
                        case e_ARMORTYPE.SHIELD:
                            m_shieldList.Add(ObjectList.Instance.AllGameEquipment[i]);
                            break;
                    }
                }
                else
                {
                    // Same for weapons: a WeaponSubType outside sword, blunt and spear is left out
                    // of every shop list.
                    switch (ObjectList.Instance.AllGameEquipment[i].GetComponent<Weapon>().WeaponSubType)
                    {
                        case e_WEAPONSUBTYPE.SWORD:
                            m_swordList.Add(ObjectList.Instance.AllGameEquipment[i]);
                            break;
                        case e_WEAPONSUBTYPE.BLUNT:
                            m_bluntList.Add(ObjectList.Instance.AllGameEquipment[i]);
                            break;
                        case e_WEAPONSUBTYPE.SPEAR:
                            m_spearList.Add(ObjectList.Instance.AllGameEquipment[i]);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Makes the proper category list visible by turning them on
        /// </summary>
        public void SelectedCategoryOptions( int p_categoryID )
        {
            // The selection starts at index 0 and is moved below to the category's equipped item,
            // if one matches by name.
            m_selectedItemIDInList = 0;
            // Replaced by one of the stored lists in cases 0 to 3. The field then refers to that
            // stored list itself, so later SetActive calls through it act on the shared equipment
            // objects.
            m_currentSelectedList = new List<GameObject>();

            // Each case picks its list, aims the shop camera at the category's display slot with a
            // hand-set offset, and scans for the equipped item by name. If several items share
            // that name, the last index wins.
            switch (p_categoryID)
            {
                case 0:
                    m_currentSelectedList = m_armorList;
                    // The look-at point is the slot position plus a per-category offset, so moving
                    // a ShopEquipmentPos entry moves the aim with it.
                    ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopEquipmentPos[p_categoryID].position + new Vector3(1.25f, -0.75f, 0));
                    // EquippedGearNames is indexed by category ID: slot 0 is armor, 1 helmet, 2
                    // shield, 3 weapon. An empty name means nothing is equipped in that slot and
                    // leaves the index at 0.
                    if (ObjectList.Instance.EquipmentManager.EquippedGearNames[0] != string.Empty)
                    {
                        for (int i = 0; i < m_armorList.Count; i++)
                        {
                            if (m_armorList[i].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[0])
                            {
                                m_selectedItemIDInList = i;
                            }
                        }
                    }
                    break;
                case 1:
                    m_currentSelectedList = m_helmetList;
                    ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopEquipmentPos[p_categoryID].position + new Vector3(0.75f, -0.25f, 0));
                    if (ObjectList.Instance.EquipmentManager.EquippedGearNames[1] != string.Empty)
                    {
                        for (int i = 0; i < m_helmetList.Count; i++)
                        {
                            if (m_helmetList[i].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[1])
                            {
                                m_selectedItemIDInList = i;
                            }
                        }
                    }
                    break;
                case 2:
                    m_currentSelectedList = m_shieldList;
                    ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopEquipmentPos[p_categoryID].position + new Vector3(1.5f, -0.25f, 0));
                    if (ObjectList.Instance.EquipmentManager.EquippedGearNames[2] != string.Empty)
                    {
                        for (int i = 0; i < m_shieldList.Count; i++)
                        {
                            if (m_shieldList[i].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[2])
                            {
                                m_selectedItemIDInList = i;
                            }
                        }
                    }
                    break;
                case 3:

                    // The weapon list follows the character's current sub-type. A gladiator with a
                    // sword starts on the sword list and one with a blunt weapon on the blunt
                    // list. Any other class or sub-type starts on the spear list. Slot 3 is
                    // scanned without the empty-name test used for the armor slots.
                    if (ObjectList.Instance.Character.WeaponSubType == e_WEAPONSUBTYPE.SWORD && ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    {
                        ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopEquipmentPos[p_categoryID].position + new Vector3(0.75f, -1f, 1.75f));
                        for (int i = 0; i < m_swordList.Count; i++)
                        {
                            if (m_swordList[i].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                            {
                                m_selectedItemIDInList = i;
                            }
                        }
						
                        // Sub-type 0 is the first of the two gladiator lists, so only the Next
                        // arrow is enabled.
                        m_selectedSubTypeWeaponCategoryID = 0;
                        m_currentSelectedList = m_swordList;
                        ObjectList.Instance.PreviousSubTypeWeaponButton.interactable = false;
                        ObjectList.Instance.NextSubTypeWeaponButton.interactable = true;
                    }
                    else if (ObjectList.Instance.Character.WeaponSubType == e_WEAPONSUBTYPE.BLUNT && ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    {
                        ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopEquipmentPos[p_categoryID].position + new Vector3(0.75f, -1f, 1.75f));
                        for (int i = 0; i < m_bluntList.Count; i++)
                        {
                            if (m_bluntList[i].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                            {
                                m_selectedItemIDInList = i;
                            }
                        }
						
                        // Sub-type 1 is the last list the arrows reach, so only the Previous arrow
                        // is enabled.
                        m_selectedSubTypeWeaponCategoryID = 1;
                        m_currentSelectedList = m_bluntList;
                        ObjectList.Instance.PreviousSubTypeWeaponButton.interactable = true;
                        ObjectList.Instance.NextSubTypeWeaponButton.interactable = false;
                    }
                    else
                    {
                        // Spears use slot 4 and their own camera offset. Both sub-type arrows are
                        // disabled, so this path never switches lists.
                        ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopEquipmentPos[4].position + new Vector3(-0.75f, -0.75f, 1.5f));
                        for (int i = 0; i < m_spearList.Count; i++)
                        {
                            if (m_spearList[i].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                            {
                                m_selectedItemIDInList = i;
                            }
                        }
						
                        m_selectedSubTypeWeaponCategoryID = 2;
                        m_currentSelectedList = m_spearList;
                        ObjectList.Instance.PreviousSubTypeWeaponButton.interactable = false;
                        ObjectList.Instance.NextSubTypeWeaponButton.interactable = false;
                    }
                    break;
            }
			
			// Zooms in for the item view. ShowSelectedItemInfo narrows this to 20 for spears, and
			// ReturnCategorySelection restores 50.
			ObjectList.Instance.ShopCamera.fieldOfView = 25f;
            m_selectedCategoryID = p_categoryID;
            // Hides the category buttons while an item is shown. The info image switched on below
            // is the flag that the browsing, equip and buy methods test before doing anything.
            for (int i = 0; i < ObjectList.Instance.ShopCategoryButtons.Count; i++)
            {
                ObjectList.Instance.ShopCategoryButtons[i].gameObject.SetActive(false);
            }
            ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.SetActive(true);
            ObjectList.Instance.PreviousChoiceButton.gameObject.SetActive(true);
            ObjectList.Instance.NextChoiceButton.gameObject.SetActive(true);
            // Refreshes the first gold label with the current amount before the item panel is
            // drawn.
            ObjectList.Instance.GoldAmountText[0].text = ObjectList.Instance.MainManager.GoldAmount.ToString();

            // Must come after m_selectedCategoryID is set, because it indexes ShopEquipmentPos and
            // EquippedGearNames with it.
            ShowSelectedItemInfo();
        }

        /// <summary>
        /// Shows the selected info depending of the category (armor or weapon)
        /// </summary>
        void ShowSelectedItemInfo()
        {
            ObjectList.Instance.EquipmentManager.HideGear();
            
            // Moves the viewed object to its category's display slot, where the slot index equals
            // the category ID. Spears are moved again to slot 4 below.
            m_currentSelectedList[m_selectedItemIDInList].transform.position = ObjectList.Instance.ShopEquipmentPos[m_selectedCategoryID].position;
            m_currentSelectedList[m_selectedItemIDInList].transform.rotation = ObjectList.Instance.ShopEquipmentPos[m_selectedCategoryID].rotation;
            m_currentSelectedList[m_selectedItemIDInList].SetActive(true);

            // The object's name is shown as it is. The same name is the key for the ownership and
            // equipped checks further down.
            ObjectList.Instance.ItemNameText.text = m_currentSelectedList[m_selectedItemIDInList].name;

            // Category 3 reads the Weapon component and every other category reads Armor, so an
            // armor-category entry without an Armor component would throw here.
            if (m_selectedCategoryID == 3)
            {
                Weapon t_weapon = m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>();
				
				// Spears overwrite the position and rotation just set and narrow the camera to 20.
				if (t_weapon.WeaponSubType == e_WEAPONSUBTYPE.SPEAR)
				{
					m_currentSelectedList[m_selectedItemIDInList].transform.position = ObjectList.Instance.ShopEquipmentPos[4].position;
					m_currentSelectedList[m_selectedItemIDInList].transform.rotation = ObjectList.Instance.ShopEquipmentPos[4].rotation;
					ObjectList.Instance.ShopCamera.fieldOfView = 20f;
				}
				
                // The stats shown grow with quality. Below 1 the text shows only damage, and below
                // 2 it shows damage plus the first secondary stat. Above 1, the second stat is
                // added only when CityUnlock is above 1. For example, quality 2 with CityUnlock 1
                // shows two lines, and with CityUnlock 2 it shows three.
                if (t_weapon.WeaponQuality < 1)
                {
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Damage";
					else
						ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Dégât";
                }
                else if (t_weapon.WeaponQuality < 2)
                {
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Damage\n" + "+" + t_weapon.SecondaryStat1Amount + " " + t_weapon.WeaponSecondaryStat1Name;
					else
						ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Dégât\n" + "+" + t_weapon.SecondaryStat1Amount + " " + t_weapon.WeaponSecondaryStat1Name;
                }
                else if (t_weapon.WeaponQuality > 1)
                {
                    if (t_weapon.CityUnlock > 1)
                    {
						if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
							ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Damage\n" + "+" + t_weapon.SecondaryStat1Amount + " " + t_weapon.WeaponSecondaryStat1Name + "\n" + "+" + t_weapon.SecondaryStat2Amount + " " + t_weapon.WeaponSecondaryStat2Name;
						else
							ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Dégât\n" + "+" + t_weapon.SecondaryStat1Amount + " " + t_weapon.WeaponSecondaryStat1Name + "\n" + "+" + t_weapon.SecondaryStat2Amount + " " + t_weapon.WeaponSecondaryStat2Name;
                    }
                    else
                    {
						if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
							ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Damage\n" + "+" + t_weapon.SecondaryStat1Amount + " " + t_weapon.WeaponSecondaryStat1Name;
						else
							ObjectList.Instance.ItemStatsText.text = "+" + t_weapon.WeaponDamage + " Dégât\n" + "+" + t_weapon.SecondaryStat1Amount + " " + t_weapon.WeaponSecondaryStat1Name;
                    }
                }
                // The name color and the quality button label come from the weapon component. The
                // text is picked by comparing CurrentLanguage with ENGLISH, so any other language
                // gets the French text.
                ObjectList.Instance.ItemNameText.color = t_weapon.WeaponQualityColor;
				if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
					ObjectList.Instance.QualityButtonText.text = "Current quality: " + t_weapon.WeaponQualityName + " (UPGRADE)";
				else
					ObjectList.Instance.QualityButtonText.text = "Qualité actuelle: " + t_weapon.WeaponQualityName + " (AMÉLIORER)";

                // Overwritten on every redraw, so the Buy button, ShowUpgradeInfo and
                // TryUpgradingItem all price the item drawn last.
                m_purchaseCost = t_weapon.WeaponValue;

                // The sub-type arrows appear only in the weapon category. Their interactable state
                // comes from SelectedCategoryOptions or the two sub-type methods, not from here.
                ObjectList.Instance.PreviousSubTypeWeaponButton.gameObject.SetActive(true);
                ObjectList.Instance.NextSubTypeWeaponButton.gameObject.SetActive(true);
            }
            else
            {
                // Same layout as the weapon branch, with durability in place of damage.
                Armor t_armor = m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>();
                if (t_armor.ArmorQuality < 1)
                {
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durability";
					else
						ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durabilité";
                }
                else if (t_armor.ArmorQuality < 2)
                {
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durability\n" + "+" + t_armor.SecondaryStat1Amount + " " + t_armor.ArmorSecondaryStat1Name;
					else
						ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durabilité\n" + "+" + t_armor.SecondaryStat1Amount + " " + t_armor.ArmorSecondaryStat1Name;
                }
                else if (t_armor.ArmorQuality > 1)
                {
                    if (t_armor.CityUnlock > 1)
                    {
						if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
							ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durability\n" + "+" + t_armor.SecondaryStat1Amount + " " + t_armor.ArmorSecondaryStat1Name + "\n" + "+" + t_armor.SecondaryStat2Amount + " " + t_armor.ArmorSecondaryStat2Name;
						else
							ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durabilité\n" + "+" + t_armor.SecondaryStat1Amount + " " + t_armor.ArmorSecondaryStat1Name + "\n" + "+" + t_armor.SecondaryStat2Amount + " " + t_armor.ArmorSecondaryStat2Name;
                    }
                    else
                    {
						if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
							ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durability\n" + "+" + t_armor.SecondaryStat1Amount + " " + t_armor.ArmorSecondaryStat1Name;
						else
							ObjectList.Instance.ItemStatsText.text = "+" + t_armor.ArmorMaxDurability + " Durabilité\n" + "+" + t_armor.SecondaryStat1Amount + " " + t_armor.ArmorSecondaryStat1Name;
                    }
                }
                ObjectList.Instance.ItemNameText.color = t_armor.ArmorQualityColor;
				if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
					ObjectList.Instance.QualityButtonText.text = "Current quality: " + t_armor.ArmorQualityName + " (UPGRADE)";
				else
					ObjectList.Instance.QualityButtonText.text = "Qualité actuelle: " + t_armor.ArmorQualityName + " (AMÉLIORER)";

                m_purchaseCost = t_armor.ArmorValue;

                // Hidden for the armor categories, so the sub-type methods cannot be reached from
                // them through these buttons.
                ObjectList.Instance.PreviousSubTypeWeaponButton.gameObject.SetActive(false);
                ObjectList.Instance.NextSubTypeWeaponButton.gameObject.SetActive(false);
            }

            // Ownership is tested by name against PlayerOwnedEquipment. An owned item never shows
            // Buy and may be upgraded; an item that is not owned may not.
            if (CheckEquipmentOwnedStatus(m_selectedItemIDInList))
            {
                ObjectList.Instance.BuyButton.gameObject.SetActive(false);
                ObjectList.Instance.UpgradeButton.interactable = true;

                // An equipped weapon shows Unequip but disabled, so the weapon slot cannot be
                // emptied from this panel.
                if (m_selectedCategoryID == 3 && m_currentSelectedList[m_selectedItemIDInList].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                {
                    ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                    ObjectList.Instance.UnEquipButton.gameObject.SetActive(true);
                    ObjectList.Instance.UnEquipButton.interactable = false;
                }
                else if (m_currentSelectedList[m_selectedItemIDInList].name == ObjectList.Instance.EquipmentManager.EquippedGearNames[m_selectedCategoryID])
                {
                    // For the armor categories, the item whose name matches the slot's equipped
                    // name gets Unequip. Any other owned item gets Equip.
                    ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                    ObjectList.Instance.UnEquipButton.gameObject.SetActive(true);
                }
                else if (m_currentSelectedList[m_selectedItemIDInList].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[m_selectedCategoryID])
                {
                    ObjectList.Instance.EquipButton.gameObject.SetActive(true);
                    ObjectList.Instance.UnEquipButton.gameObject.SetActive(false);
                }
            }
            else
            {
                // Upgrades need ownership, so the upgrade button is disabled for items not yet
                // bought.
                ObjectList.Instance.UpgradeButton.interactable = false;

                // An item is locked when its CityUnlock is above the current city index plus one.
                // With CurrentCityLocation 0, items with CityUnlock 1 can be bought, and those
                // with 2 or 3 show a disabled Buy button naming their city.
                if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>())
                {
                    if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>().CityUnlock > ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1))
                    {
                        ObjectList.Instance.BuyButton.gameObject.SetActive(true);
                        // Buy stays visible but disabled so that its text can say where the item
                        // unlocks.
                        ObjectList.Instance.BuyButton.interactable = false;
                        ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                        ObjectList.Instance.UnEquipButton.gameObject.SetActive(false);
						// Only CityUnlock values 1 to 3 have a message. Any other value leaves the
						// previous Buy text in place.
						switch (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>().CityUnlock)
						{
							case 1:
								if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
									ObjectList.Instance.BuyButtonText.text = "Available in Gladiator Peak!";
								else
									ObjectList.Instance.BuyButtonText.text = "Disponible dans Gladiator Peak!";
								break;
							case 2:
								if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
									ObjectList.Instance.BuyButtonText.text = "Available in Imperial City!";
								else
									ObjectList.Instance.BuyButtonText.text = "Disponible dans la Cité Impériale!";
								break;
							case 3:
								if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
									ObjectList.Instance.BuyButtonText.text = "Available in Royal Capital!";
								else
									ObjectList.Instance.BuyButtonText.text = "Disponible dans la Capitale Royale!";
								break;
						}
                    }
                    else
                    {
                        // Buy is shown but greyed out while gold is below the cost. For example,
                        // 90 gold against a cost of 100 disables it. The price is written into the
                        // button text.
                        ObjectList.Instance.BuyButton.gameObject.SetActive(true);
                        if (ObjectList.Instance.MainManager.GoldAmount < m_purchaseCost)
                        {
                            ObjectList.Instance.BuyButton.interactable = false;
                        }
                        else
                        {
                            ObjectList.Instance.BuyButton.interactable = true;
                        }
                        ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                        ObjectList.Instance.UnEquipButton.gameObject.SetActive(false);
						if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
							ObjectList.Instance.BuyButtonText.text = "Buy (" + m_purchaseCost + "g)";
						else
                        	ObjectList.Instance.BuyButtonText.text = "Acheter (" + m_purchaseCost + "g)";
                    }
                }
                else if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>().CityUnlock > ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1))
                {
                    // Weapons use the same lock rule and city messages as armor.
                    ObjectList.Instance.BuyButton.gameObject.SetActive(true);
                    ObjectList.Instance.BuyButton.interactable = false;
                    ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                    ObjectList.Instance.UnEquipButton.gameObject.SetActive(false);
					switch (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>().CityUnlock)
					{
						case 1:
							if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
								ObjectList.Instance.BuyButtonText.text = "Available in Gladiator Peak!";
							else
								ObjectList.Instance.BuyButtonText.text = "Disponible dans Gladiator Peak!";
							break;
						case 2:
							if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
								ObjectList.Instance.BuyButtonText.text = "Available in Imperial City!";
							else
								ObjectList.Instance.BuyButtonText.text = "Disponible dans la Cité Impériale!";
							break;
						case 3:
							if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
								ObjectList.Instance.BuyButtonText.text = "Available in Royal Capital!";
							else
								ObjectList.Instance.BuyButtonText.text = "Disponible dans la Capitale Royale!";
							break;
					}
                }
                else
                {
                    // Weapons that can be bought get the same gold check and price text as armor.
                    ObjectList.Instance.BuyButton.gameObject.SetActive(true);
                    if (ObjectList.Instance.MainManager.GoldAmount < m_purchaseCost)
                    {
                        ObjectList.Instance.BuyButton.interactable = false;
                    }
                    else
                    {
                        ObjectList.Instance.BuyButton.interactable = true;
                    }
                    ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                    ObjectList.Instance.UnEquipButton.gameObject.SetActive(false);
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.BuyButtonText.text = "Buy (" + m_purchaseCost + "g)";
					else
                    	ObjectList.Instance.BuyButtonText.text = "Acheter (" + m_purchaseCost + "g)";
                }
            }
			
            // The arrow states follow the index. A single item disables both arrows, the first
            // item disables Previous, and the last disables Next; with 4 items at index 3, only
            // Previous stays enabled. PreviousItemInList and NextItemInList rely on these states
            // to stay inside the list.
            if (m_currentSelectedList.Count == 1)
            {
                ObjectList.Instance.PreviousChoiceButton.interactable = false;
                ObjectList.Instance.NextChoiceButton.interactable = false;
            }
            else if (m_selectedItemIDInList == 0)
            {
                ObjectList.Instance.PreviousChoiceButton.interactable = false;
                ObjectList.Instance.NextChoiceButton.interactable = true;
            }
            else if (m_selectedItemIDInList == m_currentSelectedList.Count - 1)
            {
                ObjectList.Instance.PreviousChoiceButton.interactable = true;
                ObjectList.Instance.NextChoiceButton.interactable = false;
            }
            else
            {
                ObjectList.Instance.PreviousChoiceButton.interactable = true;
                ObjectList.Instance.NextChoiceButton.interactable = true;
            }
        }

		/// <summary>
        /// Deactivate all options (info, equip, lists) and reset the camera's view of the player
        /// </summary>
        public void ReturnCategorySelection()
        {
			// The info image doubles as a state flag. When it is visible an item is being viewed,
			// so this steps back to the category buttons. When it is hidden the category buttons
			// are already up, so the shop itself is closed through ShopMenu.
			if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
			{
				// Also closes the upgrade panel, which is opened on top of the item view.
				ObjectList.Instance.UpgradeItemInfoImage.gameObject.SetActive(false);
				// Points the camera back at the blacksmith with the same offset ShopMenu uses, and
				// widens the field of view to 50.
				ObjectList.Instance.ShopCamera.transform.LookAt(m_blacksmithPos.position + new Vector3(1f, 1f, 0));
				ObjectList.Instance.ShopCamera.fieldOfView = 50f;
				for (int i = 0; i < ObjectList.Instance.ShopCategoryButtons.Count; i++)
				{
					ObjectList.Instance.ShopCategoryButtons[i].gameObject.SetActive(true);
				}
				ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.SetActive(false);
				ObjectList.Instance.PreviousChoiceButton.gameObject.SetActive(false);
				ObjectList.Instance.NextChoiceButton.gameObject.SetActive(false);
				ObjectList.Instance.PreviousSubTypeWeaponButton.gameObject.SetActive(false);
				ObjectList.Instance.NextSubTypeWeaponButton.gameObject.SetActive(false);
				// Hides the viewed item. It stays in its list, and SelectedCategoryOptions picks
				// it again on the next visit.
				m_currentSelectedList[m_selectedItemIDInList].SetActive(false);

                // Leaving the item view cancels any challenge offer, so the next TryUpgradingItem
                // does a normal quality roll.
                m_isInChallengeOption = false;

                ObjectList.Instance.EquipmentManager.ShowGear();
			}
			else
			{
				ShopMenu();
			}
        }

		/// <summary>
		/// Button implementation to find the previous item in the equipment list
		/// </summary>
        public void PreviousItemInList()
        {
            // Does nothing unless an item is being viewed. The index is not range-checked here;
            // ShowSelectedItemInfo disables the Previous button at index 0.
            if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
            {
                // The outgoing item is switched off before the index moves, because
                // ShowSelectedItemInfo only switches on the new one.
                m_currentSelectedList[m_selectedItemIDInList].SetActive(false);
                m_selectedItemIDInList--;

                ShowSelectedItemInfo();
            }
        }

		/// <summary>
		/// Button implementation to find the next item in the equipment list
		/// </summary>
        public void NextItemInList()
        {
            if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
            {
                // Same as above: the current item is hidden first, and the Next button is disabled
                // at the last index.
                m_currentSelectedList[m_selectedItemIDInList].SetActive(false);
                m_selectedItemIDInList++;

                ShowSelectedItemInfo();
            }
        }

		/// <summary>
		/// Steps from the blunt list back to the sword list. A resulting index of 0 is the only
		/// case that assigns a list, matching the two gladiator lists set up in
		/// SelectedCategoryOptions.
		/// </summary>
		public void PreviousSubTypeWeapon()
		{
			if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
			{
				// Hides the item on show before the list is swapped, since the new list's item is
				// switched on by ShowSelectedItemInfo.
				m_currentSelectedList[m_selectedItemIDInList].SetActive(false);
				// Reset first, and reassigned below only when the new sub-type index is 0.
				m_currentSelectedList = new List<GameObject>();
				m_selectedSubTypeWeaponCategoryID--;

				if (m_selectedSubTypeWeaponCategoryID == 0)
				{
					m_currentSelectedList = m_swordList;
					ObjectList.Instance.PreviousSubTypeWeaponButton.interactable = false;
					ObjectList.Instance.NextSubTypeWeaponButton.interactable = true;
				}
				
				ShowSelectedItemInfo();
			}
		}

		/// <summary>
		/// Counterpart of PreviousSubTypeWeapon. It moves from the sword list to the blunt list,
		/// assigns a list only for index 1, and leaves only the Previous arrow enabled.
		/// </summary>
		public void NextSubTypeWeapon()
		{
			if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
			{
				m_currentSelectedList[m_selectedItemIDInList].SetActive(false);
				m_currentSelectedList = new List<GameObject>();
				m_selectedSubTypeWeaponCategoryID++;
				if (m_selectedSubTypeWeaponCategoryID == 1)
				{
					m_currentSelectedList = m_bluntList;
					ObjectList.Instance.PreviousSubTypeWeaponButton.interactable = true;
					ObjectList.Instance.NextSubTypeWeaponButton.interactable = false;
				}
				
				ShowSelectedItemInfo();
			}
		}

        /// <summary>
        /// Checks the equipment status to see if it's owned
        /// </summary>
        /// <param name="p_itemID">Index in the currently selected list</param>
        public bool CheckEquipmentOwnedStatus(int p_itemID)
        {
            bool t_isFoundInList = false;

            // p_itemID indexes m_currentSelectedList, so the answer depends on the open category.
            // The match is by object name, and an empty owned list gives false.
            for (int i = 0; i < ObjectList.Instance.PlayerOwnedEquipment.Count; i++)
            {
				if (ObjectList.Instance.PlayerOwnedEquipment[i].name == m_currentSelectedList[p_itemID].name)
					t_isFoundInList = true;
            }

            if (t_isFoundInList)
                return true;
            else
                return false;
        }

		/// <summary>
		/// Checks ownership of an item from the list of all game equipment
		/// </summary>
        public bool CheckOwnedStatus(int p_itemID)
        {
            bool t_isFoundInList = false;

            for (int i = 0; i < ObjectList.Instance.PlayerOwnedEquipment.Count; i++)
            {
				// Same name test, but p_itemID indexes AllGameEquipment in the order
				// CreateFullShopEquipmentList built it, so it works with no category open.
				if (ObjectList.Instance.PlayerOwnedEquipment[i].name == ObjectList.Instance.AllGameEquipment[p_itemID].name)
					t_isFoundInList = true;
            }

            if (t_isFoundInList)
                return true;
            else
                return false;
        }

		/// <summary>
		/// Buys the equipment if it's not already owned, equips the item and removes the gold needed to buy it.
		/// </summary>
        public void BuyEquipment()
        {
            // Gold is checked against the cost of the item on show, in addition to the Buy button
            // being greyed out below that amount.
            if (ObjectList.Instance.MainManager.GoldAmount >= m_purchaseCost)
            {
                if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
                {
                    // The item is added to the owned list only while the item panel and the Buy
                    // button are both visible.
                    if (ObjectList.Instance.BuyButton.gameObject.activeInHierarchy)
                    {
                        // Added before EquipGear, because EquipGear redraws through
                        // ShowSelectedItemInfo, which must already see the item as owned to hide
                        // Buy.
                        ObjectList.Instance.PlayerOwnedEquipment.Add(m_currentSelectedList[m_selectedItemIDInList]);
                        
                    }
                }
                EquipGear();
                // GoldSpent is sent to MainManager as a message with GoldAction.SHOP. The label is
                // refreshed afterwards so that it shows the amount MainManager holds after that
                // call.
                ObjectList.Instance.MainManager.SendMessage("GoldSpent", GoldAction.SHOP);
                ObjectList.Instance.GoldAmountText[0].text = ObjectList.Instance.MainManager.GoldAmount.ToString();
            }
        }
		
		/// <summary>
		/// Adds the current gear selected to the equipped gear list in the equipment manager
		/// </summary>
		public void EquipGear()
		{
			if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
			{
				// Adds the viewed item to EquippedGear, then hands the category ID to
				// EquipmentManager.CheckEquipmentStatus before the panel is redrawn.
				ObjectList.Instance.EquipmentManager.EquippedGear.Add(m_currentSelectedList[m_selectedItemIDInList]);
                ObjectList.Instance.EquipmentManager.CheckEquipmentStatus(m_selectedCategoryID);
                ShowSelectedItemInfo();

                // Set after the redraw, so these states override whatever ShowSelectedItemInfo
                // chose from the equipped-name list.
                ObjectList.Instance.EquipButton.gameObject.SetActive(false);
                ObjectList.Instance.UnEquipButton.gameObject.SetActive(true);

                if (m_selectedCategoryID == 3)
                {
                    // Weapons also send UpdateWeaponSubType with the new sub-type to the character
                    // and refresh the equipped-name list. SelectedCategoryOptions reads both the
                    // character's WeaponSubType and those names. Unequip is disabled as it is for
                    // equipped weapons in ShowSelectedItemInfo.
                    ObjectList.Instance.Character.SendMessage("UpdateWeaponSubType", m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>().WeaponSubType);
                    ObjectList.Instance.EquipmentManager.UpdateEquippedGearNamesList();
					ObjectList.Instance.UnEquipButton.interactable = false;
                }
			}
		}
		
		/// <summary>
		/// Removes the current gear selected from the equipped gear list in the equipment manager
		/// </summary>
		public void UnEquipGear()
		{
			if (ObjectList.Instance.SelectedCategoryItemInfoImage.gameObject.activeInHierarchy)
			{
				// List.Remove returns false and changes nothing if the item was not in
				// EquippedGear.
				ObjectList.Instance.EquipmentManager.EquippedGear.Remove(m_currentSelectedList[m_selectedItemIDInList]);
                ObjectList.Instance.EquipmentManager.CheckEquipmentStatus(m_selectedCategoryID);
                // Set after CheckEquipmentStatus, so the slot reads false afterwards whatever that
                // call did.
                ObjectList.Instance.EquipmentManager.EquipmentSlotsStatus[m_selectedCategoryID] = false;
				ShowSelectedItemInfo();

                // Set after the redraw so that Equip is what shows.
                ObjectList.Instance.EquipButton.gameObject.SetActive(true);
                ObjectList.Instance.UnEquipButton.gameObject.SetActive(false);
            }
		}
		
		/// <summary>
		/// Show the upgrade menu and set the info related to the upgrade of the weapon/armor selected
		/// </summary>
		public void ShowUpgradeInfo()
		{

			// An attempt costs an eighth of the purchase cost, truncated toward zero: 200 gives 25
			// and 250 gives 31. TryUpgradingItem repeats the same formula, so the two must change
			// together.
			int t_upgradeCost = Mathf.Abs((int)(m_purchaseCost * 0.125f));

			ObjectList.Instance.UpgradeItemInfoImage.gameObject.SetActive(true);
			if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>())
			{
				// Armor can be upgraded from quality 0 or 1. At 2 or above, the offer is replaced
				// by a message that it can go no higher.
				if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>().ArmorQuality < 2)
				{
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.UpgradeInfoText.text = "I can try to upgrade this equipment for\n" + t_upgradeCost;
					else
						ObjectList.Instance.UpgradeInfoText.text = "Je peux essayer d'améliorer cet équipement pour la somme de\n" + t_upgradeCost;
					// The Try button is greyed out while gold is below the attempt cost.
					if (ObjectList.Instance.MainManager.GoldAmount < t_upgradeCost)
					{
						ObjectList.Instance.TryUpgradeButton.interactable = false;
					}
					else
					{
						ObjectList.Instance.TryUpgradeButton.interactable = true;
					}
				}
				else
				{
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.UpgradeInfoText.text = "I can't upgrade this armor any more!";
					else
						ObjectList.Instance.UpgradeInfoText.text = "Je ne peux plus améliorer cet armure davantage!";
					ObjectList.Instance.TryUpgradeButton.interactable = false;
				}
			}
			else
			{
				Weapon t_weapon = m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>();
				if (t_weapon.WeaponQuality < 2)
				{
                    // Cleared so that TryUpgradingItem rolls for quality instead of starting a
                    // fight.
                    m_isInChallengeOption = false;
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.UpgradeInfoText.text = "I can try to upgrade this weapon for\n" + t_upgradeCost;
					else
						ObjectList.Instance.UpgradeInfoText.text = "Je peux essayer d'améliorer cette arme pour la somme de\n" + t_upgradeCost;
					if (ObjectList.Instance.MainManager.GoldAmount < t_upgradeCost)
					{
						ObjectList.Instance.TryUpgradeButton.interactable = false;
					}
					else
					{
						ObjectList.Instance.TryUpgradeButton.interactable = true;
					}
				}
                else if (t_weapon.WeaponQuality == 2)
                {
                    // A quality 2 weapon is offered the challenge only in the city whose index
                    // plus one equals its CityUnlock. Anywhere else the text names that city and
                    // Try stays disabled.
                    if ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation+1 != t_weapon.CityUnlock)
                    {
                        m_isInChallengeOption = false;
						// Only CityUnlock values 1 to 3 write a message here.
						switch (t_weapon.CityUnlock)
						{
							case 1:
								if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
									ObjectList.Instance.UpgradeInfoText.text = "If you want to try the challenge for this weapon, please go to Gladiator Peak!";
								else
									ObjectList.Instance.UpgradeInfoText.text = "Pour essayer le défi de cette arme, tu dois être à Gladiator Peak!";
								break;
							case 2:
								if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
									ObjectList.Instance.UpgradeInfoText.text = "If you want to try the challenge for this weapon, please go to Imperial City!";
								else
									ObjectList.Instance.UpgradeInfoText.text = "Pour essayer le défi de cette arme, tu dois être dans la Cité Impériale!";
								break;
							case 3:
								if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
									ObjectList.Instance.UpgradeInfoText.text = "If you want to try the challenge for this weapon, please go to the Royal Capital!";
								else
									ObjectList.Instance.UpgradeInfoText.text = "Pour essayer le défi de cette arme, tu dois être dans la Capitale Royale!";
								break;
						}
                        ObjectList.Instance.TryUpgradeButton.interactable = false;
                    }
                    else
                    {
                        m_isInChallengeOption = true;
                        // The challenge scales with the weapon tier: tier 0 gives 4 kills in 45
                        // seconds, and tier 2 gives 12 kills in 75 seconds.
                        m_blacksmithChallengeKills = (((int)t_weapon.WeaponTier + 1) * 4);
                        m_blacksmithChallengeTime = (((int)t_weapon.WeaponTier + 1) * 15) + 30;

                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.UpgradeInfoText.text = "If you defeat: " + m_blacksmithChallengeKills + " gladiators in " + m_blacksmithChallengeTime + " seconds, I will make this weapon Epic for you! It will cost you " + t_upgradeCost + " golds to try.";
                        else
                            ObjectList.Instance.UpgradeInfoText.text = "Si tu réussis à vaincre: " + m_blacksmithChallengeKills + " gladiateurs en " + m_blacksmithChallengeTime + " secondes, je vais rendre cette arme Épique juste pour toi! Le coût est de " + t_upgradeCost + " pièces d'or pour essayer.";

                        // Try starts disabled. WaitToEnableChallengeButton enables it two seconds
                        // later, but only if the player can pay the attempt cost; otherwise it
                        // stays off.
                        ObjectList.Instance.TryUpgradeButton.interactable = false;

                        if (ObjectList.Instance.MainManager.GoldAmount >= t_upgradeCost)
                        {
                            StartCoroutine(WaitToEnableChallengeButton());
                        }

                    }
                }
                else
				{
                    // Weapons above quality 2 get no upgrade offer, and Try is disabled.
                    m_isInChallengeOption = false;
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.UpgradeInfoText.text = "I can't upgrade this weapon any more!";
					else
						ObjectList.Instance.UpgradeInfoText.text = "Je ne peux plus améliorer cette arme davantage!";
					ObjectList.Instance.TryUpgradeButton.interactable = false;
				}
			}
		}

        /// <summary>
        /// Attempt to wait 2 seconds before allowing the player to upgrade their weapon
        /// </summary>
        IEnumerator WaitToEnableChallengeButton()
        {
            // WaitForSeconds counts scaled time, so with a time scale of 0 the button stays
            // disabled.
            yield return new WaitForSeconds(2f);
            ObjectList.Instance.TryUpgradeButton.interactable = true;
        }
		
		/// <summary>
		/// Subtract the gold needed and tries for a one-in-three (common) or one-in-five (uncommon) chance of getting a better quality item, or fails.
		/// In the challenge option, starts the blacksmith challenge fight instead.
		/// </summary>
		public void TryUpgradingItem()
		{
            // m_isInChallengeOption, set by ShowUpgradeInfo, chooses between a quality roll and
            // starting the challenge fight.
            if (!m_isInChallengeOption)
            {
                // Uses the same cost formula as ShowUpgradeInfo. Gold is spent through
                // MainManager.GoldSpent before the roll, so a failed roll still costs the attempt.
                if (ObjectList.Instance.MainManager.GoldAmount >= Mathf.Abs((int)(m_purchaseCost * 0.125f)))
                {
                    int t_successResult = 0;
                    int t_myResult = 0;
                    ObjectList.Instance.MainManager.GoldSpent(GoldAction.BLACKSMITH_QUALITY);

                    if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>())
                    {
                        switch (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Armor>().ArmorQuality)
                        {
                            case 0:
                                // Two independent draws from the int form of Random.Range(0, 3),
                                // which excludes the upper bound, match with a chance of 1 in 3.
                                // The (0, 5) draws for quality 1 match 1 time in 5.
                                t_successResult = Random.Range(0, 3);
                                t_myResult = Random.Range(0, 3);
                                if (t_successResult == t_myResult)
                                {
                                    // The new quality is sent to the item by message before
                                    // UpgradeResult redraws, so the panel shows the raised
                                    // quality.
                                    m_currentSelectedList[m_selectedItemIDInList].SendMessage("UpdateArmorQuality", 1);
                                    UpgradeResult(1, 1);
                                }
                                else
                                {
                                    // Failure keeps the quality and shows the white result text.
                                    UpgradeResult(2, 0);
                                }
                                break;
                            case 1:
                                t_successResult = Random.Range(0, 5);
                                t_myResult = Random.Range(0, 5);
                                if (t_successResult == t_myResult)
                                {
                                    m_currentSelectedList[m_selectedItemIDInList].SendMessage("UpdateArmorQuality", 2);
                                    UpgradeResult(1, 2);
                                }
                                else
                                {
                                    UpgradeResult(2, 0);
                                }
                                break;
                        }
                    }
                    else if (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>())
                    {
                        // Weapons use the same odds. Qualities other than 0 and 1 match no case;
                        // ShowUpgradeInfo disables Try for weapons above quality 2, and offers a
                        // fight rather than a roll at quality 2.
                        switch (m_currentSelectedList[m_selectedItemIDInList].GetComponent<Weapon>().WeaponQuality)
                        {
                            case 0:
                                t_successResult = Random.Range(0, 3);
                                t_myResult = Random.Range(0, 3);
                                if (t_successResult == t_myResult)
                                {
                                    m_currentSelectedList[m_selectedItemIDInList].SendMessage("UpdateWeaponQuality", 1);
                                    UpgradeResult(1, 1);
                                }
                                else
                                {
                                    UpgradeResult(2, 0);
                                }
                                break;
                            case 1:
                                t_successResult = Random.Range(0, 5);
                                t_myResult = Random.Range(0, 5);
                                if (t_successResult == t_myResult)
                                {
                                    m_currentSelectedList[m_selectedItemIDInList].SendMessage("UpdateWeaponQuality", 2);
                                    UpgradeResult(1, 2);
                                }
                                else
                                {
                                    UpgradeResult(2, 0);
                                }
                                break;
                        }
                    }
                }
            }
            else
            {
                // Challenge path. The weapon is equipped first, while the item panel is still
                // visible, because EquipGear does nothing once ReturnCategorySelection inside
                // PrepareChallengeFight has hidden the panel.
                EquipGear();
                // The coroutine runs ReturnCategorySelection straight away, before the two lines
                // below.
                StartCoroutine(PrepareChallengeFight());
                m_isInChallengeOption = false;
                // Charged with the same action as a quality roll. ShowUpgradeInfo enabled Try only
                // when gold covered the attempt cost.
                ObjectList.Instance.MainManager.GoldSpent(GoldAction.BLACKSMITH_QUALITY);
            }
		}

        /// <summary>
        /// Leaves the shop in steps one frame apart. It first returns to the category view, then
        /// calls ShopMenu, which takes its closing branch because the canvas is still active. It
        /// then asks MainManager for the BlacksmithChallenge combat, and one second later hides the
        /// gear and switches on the character's weapon collider.
        /// </summary>
        IEnumerator PrepareChallengeFight()
        {
            ReturnCategorySelection();
            yield return new WaitForEndOfFrame();
            ShopMenu();
            yield return new WaitForEndOfFrame();
            ObjectList.Instance.MainManager.RequestCombat("BlacksmithChallenge");
            yield return new WaitForSeconds(1f);
            ObjectList.Instance.EquipmentManager.HideGear();
            ObjectList.Instance.Character.WeaponCollider.gameObject.SetActive(true);

        }
		
		/// <summary>
		/// Shows the result of an upgrade attempt
		/// </summary>
		/// <param name="p_result">1 if successful (green for uncommon, blue for rare), 2 otherwise (white)</param>
		/// <param name="p_quality">indicates which one changed</param>
		void ShowUpgradeResult(int p_result, int p_quality)
		{
			// The panel is shown first. Result 1 with quality 1 is green, result 1 with quality 2
			// is blue, and result 2 is white. Any other pair shows the panel with its previous
			// text and color.
			ObjectList.Instance.UpgradeResultImage.gameObject.SetActive(true);
			if (p_result == 1)
			{
				if (p_quality == 1)
				{
					ObjectList.Instance.UpgradeResultText.color = Color.green;
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.UpgradeResultText.text = "Congratulations! " + m_currentSelectedList[m_selectedItemIDInList].name + " is now UNCOMMON!";
					else
						ObjectList.Instance.UpgradeResultText.text = "Félicitations! " + m_currentSelectedList[m_selectedItemIDInList].name + " est maintenant PEU COMMUN!";
				}
				else if (p_quality == 2)
				{
					ObjectList.Instance.UpgradeResultText.color = Color.blue;
					if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
						ObjectList.Instance.UpgradeResultText.text = "Congratulations! " + m_currentSelectedList[m_selectedItemIDInList].name + " is now RARE!";
					else
						ObjectList.Instance.UpgradeResultText.text = "Félicitations! " + m_currentSelectedList[m_selectedItemIDInList].name + " est maintenant RARE!";
				}
			}
			else if (p_result == 2)
			{
				ObjectList.Instance.UpgradeResultText.color = Color.white;
				if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
					ObjectList.Instance.UpgradeResultText.text = "Better luck next time!";
				else
					ObjectList.Instance.UpgradeResultText.text = "Meilleure chance la prochaine fois!";
			}
		}
		
		/// <summary>
		/// Order in which the shop updates the info text
		/// </summary>
		/// <param name="p_result">Good or bad for the result color</param>
		/// <param name="p_quality">indicates which one changed</param>
		void UpgradeResult(int p_result, int p_quality)
		{
			// The redraw order matters. ShowSelectedItemInfo refreshes m_purchaseCost and the
			// quality label, ShowUpgradeInfo then prices the next attempt from that cost, and the
			// result panel is drawn last, on top.
			ShowSelectedItemInfo();
			ShowUpgradeInfo();
			ShowUpgradeResult(p_result, p_quality);
		}

        /// <summary>
        /// Resets armor and weapon quality to the lowest rank for all equipment
        /// </summary>
        public void ResetAllEquipmentQuality()
        {
            // Reused for each item: it records whether the item was already active and is reset
            // after that item is done.
            bool t_wasActive = false;
            for (int i = 0; i < ObjectList.Instance.AllGameEquipment.Count; i++)
            {
                if (ObjectList.Instance.AllGameEquipment[i].activeInHierarchy)
                {
                    t_wasActive = true;
                }
                else
                {
                    // Inactive objects are switched on first because Unity's SendMessage does not
                    // reach inactive GameObjects. With RequireReceiver, an item without the
                    // quality method logs an error.
                    ObjectList.Instance.AllGameEquipment[i].SetActive(true);
                }

                if (ObjectList.Instance.AllGameEquipment[i].GetComponent<Armor>())
                {
                    ObjectList.Instance.AllGameEquipment[i].SendMessage("UpdateArmorQuality", 0, SendMessageOptions.RequireReceiver);
                }
                else
                {
                    ObjectList.Instance.AllGameEquipment[i].SendMessage("UpdateWeaponQuality", 0, SendMessageOptions.RequireReceiver);
                }

                // Restores each item's earlier state: items switched on here are switched off
                // again, and items that were already active stay on.
                if (!t_wasActive)
                {
                    ObjectList.Instance.AllGameEquipment[i].SetActive(false);
                }
                else
                {
                    t_wasActive = false;
                }
            }
        }



        /// <summary>
        /// Changes all the shop fields visible or not based on their current state.
        /// </summary>
        public void ShopMenu()
        {
            // Toggles on whether the shop canvas is active, so one call opens the shop and the
            // next call closes it.
            if (!ObjectList.Instance.ShopCanvas.gameObject.activeInHierarchy)
            {
                // The help button takes the options button's place while the shop is open, and
                // returns to HelpButtonOriginalPos on close.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.OptionsButton.transform.position;

                ObjectList.Instance.ShopCanvas.gameObject.SetActive(true);
                ObjectList.Instance.ShopCamera.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.TownCamera.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);


                ObjectList.Instance.ShopCamera.transform.LookAt(ObjectList.Instance.ShopManager.BlacksmithPos.position + new Vector3(1f, 1f, 0));
                for (int i = 0; i < ObjectList.Instance.ShopCategoryButtons.Count; i++)
                {
                    ObjectList.Instance.ShopCategoryButtons[i].gameObject.SetActive(true);
                }
                for (int i = 0; i < ObjectList.Instance.PlayersParts.Count; i++)
                {
                    ObjectList.Instance.PlayersParts[i].SetActive(false);
                }

                // PositionGear and the two blacksmith coroutines get these flags when the shop
                // opens and the opposite flags when it closes.
                StartCoroutine(ObjectList.Instance.EquipmentManager.PositionGear(true));
                StartCoroutine(ObjectList.Instance.BlacksmithReference.SmithingTrigger(false));
                StartCoroutine(ObjectList.Instance.BlacksmithReference.ChangeWeaponBeingHammered(false));

                ObjectList.Instance.ExpBarInfoText.transform.parent.gameObject.SetActive(false);
                ObjectList.Instance.LevelText.gameObject.SetActive(false);
            }
            else
            {
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.HelpButtonOriginalPos;

                ObjectList.Instance.ShopCanvas.gameObject.SetActive(false);
                ObjectList.Instance.ShopCamera.gameObject.SetActive(false);
                ObjectList.Instance.Joystick.gameObject.SetActive(true);
                ObjectList.Instance.TownCamera.gameObject.SetActive(true);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);
                for (int i = 0; i < ObjectList.Instance.ShopCategoryButtons.Count; i++)
                {
                    ObjectList.Instance.ShopCategoryButtons[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < ObjectList.Instance.PlayersParts.Count; i++)
                {
                    ObjectList.Instance.PlayersParts[i].SetActive(true);
                }

                StartCoroutine(ObjectList.Instance.EquipmentManager.PositionGear(false));
                // On close, the hammered-weapon coroutine starts before the smithing trigger, the
                // reverse of the opening order.
                StartCoroutine(ObjectList.Instance.BlacksmithReference.ChangeWeaponBeingHammered(true));
                StartCoroutine(ObjectList.Instance.BlacksmithReference.SmithingTrigger(true));

                ObjectList.Instance.ExpBarInfoText.transform.parent.gameObject.SetActive(true);
                ObjectList.Instance.LevelText.gameObject.SetActive(true);
            }
            // MenuHandler(2) is called when the shop opens and when it closes.
            ObjectList.Instance.MainManager.MenuHandler(2);
        }
        /// <summary>
        /// Read-only views of the selection state. PurchaseCost is the price of the item
        /// ShowSelectedItemInfo drew last.
        /// </summary>
        public int PurchaseCost { get { return m_purchaseCost; } }

        public int SelectedCategoryID { get { return m_selectedCategoryID; } }

        public int SelectedItemIDInList { get { return m_selectedItemIDInList; } }

        /// <summary>
        /// The challenge values hold the last offer made by ShowUpgradeInfo and are not cleared
        /// when that offer is cancelled.
        /// </summary>
        public int BlacksmithChallengeKills
        {
            get
            {
                return m_blacksmithChallengeKills;
            }
        }

        public float BlacksmithChallengeTime
        {
            get
            {
                return m_blacksmithChallengeTime;
            }
        }

        /// <summary>
        /// Returns the live list itself, which after SelectedCategoryOptions is the same list as
        /// one of the six below, so changes made through either one affect both.
        /// </summary>
        public List<GameObject> CurrentSelectedList
        {
            get
            {
                return m_currentSelectedList;
            }
        }

        /// <summary>
        /// The category getters return the lists filled once by CreateFullShopEquipmentList. They
        /// are empty until that coroutine has finished.
        /// </summary>
        public List<GameObject> ArmorList
        {
            get
            {
                return m_armorList;
            }
        }

        public List<GameObject> HelmetList
        {
            get
            {
                return m_helmetList;
            }
        }

        public List<GameObject> ShieldList
        {
            get
            {
                return m_shieldList;
            }
        }

        public List<GameObject> SwordList
        {
            get
            {
                return m_swordList;
            }
        }

        public List<GameObject> BluntList
        {
            get
            {
                return m_bluntList;
            }
        }

        public List<GameObject> SpearList
        {
            get
            {
                return m_spearList;
            }
        }

        /// <summary>
        /// Null until _StartShopManager has run.
        /// </summary>
        public Transform BlacksmithPos
        {
            get
            {
                return m_blacksmithPos;
            }
        }
    }
}
