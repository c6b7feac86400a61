using GladiatorGame.Manager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Equipment
{
    /// <summary>
    /// There are twelve sets, Set01 to Set12, with values 0 to 11 in declaration order.
    /// </summary>
    public enum e_ARMORTIER
    {
        Set01,
        Set02,
        Set03,
        Set04,
        Set05,
        Set06,
        Set07,
        Set08,
        Set09,
        Set10,
        Set11,
        Set12
    }

    /// <summary>
    /// Kind of armor piece
    /// </summary>
    public enum e_ARMORTYPE
    {
        ARMOR,
        HELMET,
        SHIELD
    }

    /// <summary>
    /// Keeps the player's equipped gear: one item per slot (0 armor, 1 helmet, 2 shield, 3
    /// weapon, the shop's category ids), the names and taken status of the slots, where the gear
    /// sits on the player's body, and the sums of the equipped items' secondary stats. An item's
    /// slot is its ArmorType when it has an Armor component, otherwise 3, as the shop sorts them.
    /// </summary>
    public class EquipmentManager : MonoBehaviour
    {
        private List<GameObject> m_equippedGear = new List<GameObject>();

        private List<string> m_equippedGearNames = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty };

        private bool[] m_equipmentSlotsStatus = new bool[4];

        private List<Transform> m_equipmentPos = new List<Transform>();

        private int m_totalVitalityArmorBonus;
        private int m_totalEnduranceArmorBonus;
        private int m_totalStrengthArmorBonus;
        private int m_totalAgilityArmorBonus;
        private int m_totalArmorDurability;

        /// <summary>
        /// Keeps one item in the slot: the one added last to EquippedGear. Earlier entries of
        /// that slot (the piece it replaces, or a second entry of the same item) leave the list,
        /// and a replaced piece goes back to the shop, hidden. Then sets the slot's status and
        /// name from what is left: taken with its name, or free with string.Empty.
        /// </summary>
        public void CheckEquipmentStatus(int p_slot)
        {
            GameObject t_keptGear = null;

            for (int i = m_equippedGear.Count - 1; i >= 0; i--)
            {
                if (GearSlot(m_equippedGear[i]) == p_slot)
                {
                    if (t_keptGear == null)
                    {
                        t_keptGear = m_equippedGear[i];
                    }
                    else
                    {
                        if (m_equippedGear[i] != t_keptGear)
                        {
                            ReturnGearToShop(m_equippedGear[i]);
                        }
                        m_equippedGear.RemoveAt(i);
                    }
                }
            }

            m_equipmentSlotsStatus[p_slot] = t_keptGear != null;
            m_equippedGearNames[p_slot] = t_keptGear != null ? t_keptGear.name : string.Empty;
        }

        /// <summary>
        /// Rebuilds the four slot names from the equipped items' current names, string.Empty
        /// where no item is equipped. Items are renamed when the language changes.
        /// </summary>
        public void UpdateEquippedGearNamesList()
        {
            for (int i = 0; i < m_equippedGearNames.Count; i++)
            {
                m_equippedGearNames[i] = string.Empty;
            }

            for (int i = 0; i < m_equippedGear.Count; i++)
            {
                m_equippedGearNames[GearSlot(m_equippedGear[i])] = m_equippedGear[i].name;
            }
        }

        /// <summary>
        /// Runs at the end of the frame, after the shop's own changes of that frame. When the shop
        /// opens (true), each equipped item leaves the player's body for the equipment parent and
        /// stands at its slot's place in the shop (a spear at place 4, as the shop shows spears).
        /// When it closes (false), each equipped item goes on the player's body at its EquipmentPos.
        /// Whether the items are shown is left to HideGear and ShowGear.
        /// </summary>
        public IEnumerator PositionGear(bool p_isShopOpening)
        {
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < m_equippedGear.Count; i++)
            {
                if (p_isShopOpening)
                {
                    int t_shopSlot = GearSlot(m_equippedGear[i]);
                    if (t_shopSlot == 3 && m_equippedGear[i].GetComponent<Weapon>().WeaponSubType == e_WEAPONSUBTYPE.SPEAR)
                    {
                        t_shopSlot = 4;
                    }

                    Transform t_shopPos = ObjectList.Instance.ShopEquipmentPos[t_shopSlot];
                    m_equippedGear[i].transform.parent = ObjectList.Instance.AllGameEquipmentParent;
                    m_equippedGear[i].transform.position = t_shopPos.position;
                    m_equippedGear[i].transform.rotation = t_shopPos.rotation;
                }
                else
                {
                    PutGearOnPlayer(m_equippedGear[i]);
                }
            }
        }

        /// <summary>
        /// Deactivates every equipped item.
        /// </summary>
        public void HideGear()
        {
            for (int i = 0; i < m_equippedGear.Count; i++)
            {
                m_equippedGear[i].SetActive(false);
            }
        }

        /// <summary>
        /// Activates every equipped item.
        /// </summary>
        public void ShowGear()
        {
            for (int i = 0; i < m_equippedGear.Count; i++)
            {
                m_equippedGear[i].SetActive(true);
            }
        }

        /// <summary>
        /// For a new game: every owned or equipped item goes back under the equipment parent,
        /// hidden. Nothing stays owned or equipped, and every slot is free with an empty name.
        /// Item quality is left as it is.
        /// </summary>
        public void ReturnEquipmentToShop()
        {
            for (int i = 0; i < ObjectList.Instance.PlayerOwnedEquipment.Count; i++)
            {
                ReturnGearToShop(ObjectList.Instance.PlayerOwnedEquipment[i]);
            }
            for (int i = 0; i < m_equippedGear.Count; i++)
            {
                ReturnGearToShop(m_equippedGear[i]);
            }

            ObjectList.Instance.PlayerOwnedEquipment.Clear();
            m_equippedGear.Clear();

            for (int i = 0; i < m_equipmentSlotsStatus.Length; i++)
            {
                m_equipmentSlotsStatus[i] = false;
                m_equippedGearNames[i] = string.Empty;
            }
        }

        /// <summary>
        /// A new Gladiator owns and wears the first armor, helmet, shield and sword of the
        /// shop's lists (the wooden set, first in the equipment order).
        /// </summary>
        public void GladiatorStartingEquipment()
        {
            GiveStartingGear(ObjectList.Instance.ShopManager.ArmorList);
            GiveStartingGear(ObjectList.Instance.ShopManager.HelmetList);
            GiveStartingGear(ObjectList.Instance.ShopManager.ShieldList);
            GiveStartingGear(ObjectList.Instance.ShopManager.SwordList);
        }

        /// <summary>
        /// A new Spartan owns and wears the first armor, helmet, shield and spear of the shop's
        /// lists.
        /// </summary>
        public void SpearmanStartingEquipment()
        {
            GiveStartingGear(ObjectList.Instance.ShopManager.ArmorList);
            GiveStartingGear(ObjectList.Instance.ShopManager.HelmetList);
            GiveStartingGear(ObjectList.Instance.ShopManager.ShieldList);
            GiveStartingGear(ObjectList.Instance.ShopManager.SpearList);
        }

        /// <summary>
        /// Sums the secondary stats of every equipped item, armor and weapon, into the four
        /// totals by stat (stat 1 amount to its stat, stat 2 amount to its stat), and the equipped
        /// armor pieces' maximum durability into TotalArmorDurability.
        /// </summary>
        public void UpdateEquipmentBonusStats()
        {
            m_totalVitalityArmorBonus = 0;
            m_totalEnduranceArmorBonus = 0;
            m_totalStrengthArmorBonus = 0;
            m_totalAgilityArmorBonus = 0;
            m_totalArmorDurability = 0;

            for (int i = 0; i < m_equippedGear.Count; i++)
            {
                Armor t_armor = m_equippedGear[i].GetComponent<Armor>();
                if (t_armor)
                {
                    AddBonusStat(t_armor.SecondaryStat1, t_armor.SecondaryStat1Amount);
                    AddBonusStat(t_armor.SecondaryStat2, t_armor.SecondaryStat2Amount);
                    m_totalArmorDurability += t_armor.ArmorMaxDurability;
                }
                else
                {
                    Weapon t_weapon = m_equippedGear[i].GetComponent<Weapon>();
                    AddBonusStat(t_weapon.SecondaryStat1, t_weapon.SecondaryStat1Amount);
                    AddBonusStat(t_weapon.SecondaryStat2, t_weapon.SecondaryStat2Amount);
                }
            }
        }

        /// <summary>
        /// Adds an amount to the total of the given stat.
        /// </summary>
        private void AddBonusStat(e_SECONDARYSTATS p_stat, int p_amount)
        {
            switch (p_stat)
            {
                case e_SECONDARYSTATS.VITALITY:
                    m_totalVitalityArmorBonus += p_amount;
                    break;
                case e_SECONDARYSTATS.ENDURANCE:
                    m_totalEnduranceArmorBonus += p_amount;
                    break;
                case e_SECONDARYSTATS.STRENGTH:
                    m_totalStrengthArmorBonus += p_amount;
                    break;
                case e_SECONDARYSTATS.AGILITY:
                    m_totalAgilityArmorBonus += p_amount;
                    break;
            }
        }

        /// <summary>
        /// Gives the first item of a shop list as the shop's buy and equip do (owned, then
        /// equipped in its slot), and puts it on the player. An empty list gives nothing.
        /// </summary>
        private void GiveStartingGear(List<GameObject> p_shopList)
        {
            if (p_shopList.Count > 0)
            {
                ObjectList.Instance.PlayerOwnedEquipment.Add(p_shopList[0]);
                m_equippedGear.Add(p_shopList[0]);
                CheckEquipmentStatus(GearSlot(p_shopList[0]));
                PutGearOnPlayer(p_shopList[0]);
            }
        }

        /// <summary>
        /// Parents an item to its slot's place on the player's body, at that place's position
        /// and rotation.
        /// </summary>
        private void PutGearOnPlayer(GameObject p_gear)
        {
            Transform t_bodyPos = EquipmentPos[GearSlot(p_gear)];
            p_gear.transform.parent = t_bodyPos;
            p_gear.transform.position = t_bodyPos.position;
            p_gear.transform.rotation = t_bodyPos.rotation;
        }

        /// <summary>
        /// Puts an item back under the equipment parent, hidden.
        /// </summary>
        private void ReturnGearToShop(GameObject p_gear)
        {
            p_gear.transform.parent = ObjectList.Instance.AllGameEquipmentParent;
            p_gear.SetActive(false);
        }

        /// <summary>
        /// The slot of an item: its armor type for armor, 3 for anything else.
        /// </summary>
        private int GearSlot(GameObject p_gear)
        {
            if (p_gear.GetComponent<Armor>())
            {
                return (int)p_gear.GetComponent<Armor>().ArmorType;
            }
            return 3;
        }

        #region GETTERS AND SETTERS

        /// <summary>
        /// The equipped items, the live list. Armor and Weapon add themselves when they start
        /// under the player, and the shop adds and removes items; CheckEquipmentStatus then
        /// settles the slot.
        /// </summary>
        public List<GameObject> EquippedGear
        {
            get
            {
                return m_equippedGear;
            }
        }

        /// <summary>
        /// The equipped item's name in each slot (0 armor, 1 helmet, 2 shield, 3 weapon),
        /// string.Empty where the slot is free.
        /// </summary>
        public List<string> EquippedGearNames
        {
            get
            {
                return m_equippedGearNames;
            }
        }

        /// <summary>
        /// Whether each slot (0 armor, 1 helmet, 2 shield, 3 weapon) is taken, the live array.
        /// </summary>
        public bool[] EquipmentSlotsStatus
        {
            get
            {
                return m_equipmentSlotsStatus;
            }
        }

        /// <summary>
        /// The places on the player's body where each slot's item is worn, found on first use
        /// by the paths the Character reads its gear from: 0 armor at the back placement, 1
        /// helmet at the helmet placement, 2 shield and 3 weapon (spear included) at the hands.
        /// </summary>
        public List<Transform> EquipmentPos
        {
            get
            {
                if (m_equipmentPos.Count == 0)
                {
                    Transform t_body = ObjectList.Instance.Character.transform;
                    m_equipmentPos.Add(t_body.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.BACKPLACEMENT));
                    m_equipmentPos.Add(t_body.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.MAJOR).GetChild((int)BODYPARTS.HELMETPLACEMENT));
                    m_equipmentPos.Add(t_body.GetChild(1).GetChild(0).GetChild(2));
                    m_equipmentPos.Add(t_body.GetChild(2).GetChild(0).GetChild(2));
                }
                return m_equipmentPos;
            }
        }

        /// <summary>
        /// Sum of the equipped items' VITALITY secondary stats, as of the last UpdateEquipmentBonusStats.
        /// </summary>
        public int TotalVitalityArmorBonus
        {
            get
            {
                return m_totalVitalityArmorBonus;
            }
        }

        /// <summary>
        /// Sum of the equipped items' ENDURANCE secondary stats, as of the last UpdateEquipmentBonusStats.
        /// </summary>
        public int TotalEnduranceArmorBonus
        {
            get
            {
                return m_totalEnduranceArmorBonus;
            }
        }

        /// <summary>
        /// Sum of the equipped items' STRENGTH secondary stats, as of the last UpdateEquipmentBonusStats.
        /// </summary>
        public int TotalStrengthArmorBonus
        {
            get
            {
                return m_totalStrengthArmorBonus;
            }
        }

        /// <summary>
        /// Sum of the equipped items' AGILITY secondary stats, as of the last UpdateEquipmentBonusStats.
        /// </summary>
        public int TotalAgilityArmorBonus
        {
            get
            {
                return m_totalAgilityArmorBonus;
            }
        }

        /// <summary>
        /// Sum of the equipped armor pieces' maximum durability, as of the last
        /// UpdateEquipmentBonusStats.
        /// </summary>
        public int TotalArmorDurability
        {
            get
            {
                return m_totalArmorDurability;
            }
        }

        #endregion
    }
}
