/*
 * Computes and holds the stats of one armor piece attached to a character. In Start it sets the
 * quality (name, color, secondary stat amounts) and then derives the ID, durability and value from
 * type, tier, city unlock and quality. A coroutine then registers the piece with the
 * EquipmentManager when a Character is among its parents, or records the NavMeshAgent owner's name
 * otherwise. In combat ReceivingDamage drains current durability and disables the object once it
 * falls below 1, and RestoreDurability refills it. UpdateArmorQualityNameLanguage rebuilds the
 * labels for the current language, and the getters expose the computed values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

using GladiatorGame.Manager;
using GladiatorGame.Character;

namespace GladiatorGame.Equipment
{
    [System.Serializable]
    public class Armor : MonoBehaviour
    {
        #region VARIABLES

        #region PRIVATES : Armor attributes

        /// <summary>
        /// Overwritten in Start by AttributeDurabilityAndValue, so any Inspector value is replaced
        /// by the digits built from type and tier.
        /// </summary>
        [SerializeField]
        private int m_armorID;

        [SerializeField]
        private e_ARMORTYPE m_armorType;

        [SerializeField]
        private e_ARMORTIER m_armorTier;

        [SerializeField]
        private e_SECONDARYSTATS m_secondaryStat1;

        [SerializeField]
        private e_SECONDARYSTATS m_secondaryStat2;

        /// <summary>
        /// Replaced in Start by the formula in AttributeDurabilityAndValue, so the serialized value
        /// does not survive Start.
        /// </summary>
        [SerializeField]
        private int m_maxDurability;

        /// <summary>
        /// Starts equal to m_maxDurability and is lowered by ReceivingDamage; it has no getter, so
        /// only this component reads it.
        /// </summary>
        private int m_currentDurability;

        [SerializeField]
        private int m_armorValue;

        /// <summary>
        /// Multiplier used by every derived stat; at 0 the durability, armor value and secondary
        /// stat amounts all come out as 0.
        /// </summary>
        [SerializeField]
        private int m_cityUnlock;

        /// <summary>
        /// Quality index 0 to 4, Common to Legendary; a value outside that range matches no switch
        /// case and keeps the previous name, color and first stat amount.
        /// </summary>
        [SerializeField]
        private int m_armorQuality;

        [SerializeField]
        private int m_secondaryStat1Amount;

        [SerializeField]
        private int m_secondaryStat2Amount;

        private Color m_armorQualityColor;

        #endregion

        #region PRIVATES : Misc.

        private AudioSource m_armorAudioSource;

        private string m_ownerName;

        #region NAMES LANGUAGE

        private string m_armorQualityName;

        private string m_armorSecondaryStat1Name;

        private string m_armorSecondaryStat2Name;

        #endregion

        /// <summary>
        /// Stays false until the ownership coroutine finishes at the end of the first frame, or
        /// until UpdateOwnership runs.
        /// </summary>
        private bool m_isOwnedByPlayer;

        #endregion

        #endregion

        /// <summary>
        /// Quality and stats are set right away, but the ownership check is deferred, so during the
        /// first frame IsOwnedByPlayer and OwnerName are not yet set.
        /// </summary>
        private void Start()
        {
            UpdateArmorQuality(0);

            StartCoroutine(CheckIfOwnedByPlayer());

            // ReceivingDamage plays clips on this source, so the object needs an AudioSource
            // component.
            m_armorAudioSource = GetComponent<AudioSource>();

            m_armorSecondaryStat1Name = m_secondaryStat1.ToString();
            m_armorSecondaryStat2Name = m_secondaryStat2.ToString();
        }

        /// <summary>
        /// Waiting for the end of the frame delays the parent lookup and the EquipmentManager
        /// registration until after that frame's Start calls. A Character parent is checked first,
        /// so a piece under both a Character and a NavMeshAgent counts as the player's. With
        /// neither, the owner name stays null and the piece is not registered.
        /// </summary>
        private IEnumerator CheckIfOwnedByPlayer()
        {
            yield return new WaitForEndOfFrame();
            if (GetComponentInParent<Character.Character>()) // Cas du joueur
            {
                ObjectList.Instance.EquipmentManager.EquippedGear.Add(gameObject);
                ObjectList.Instance.EquipmentManager.CheckEquipmentStatus((int)m_armorType);
                m_isOwnedByPlayer = true;
                m_ownerName = ObjectList.Instance.Player.name;
            }
            else if (GetComponentInParent<NavMeshAgent>()) // Cas des ennemis
            {
                m_ownerName = GetComponentInParent<NavMeshAgent>().name;
            }
        }

        /// <summary>
        /// Resets the second stat amount, then sets name, color and first stat amount per quality.
        /// Uncommon to Epic also unlock an achievement by id. Example with m_cityUnlock 2 at Rare:
        /// stat1 = 4 * 2 = 8 and, since 2 &gt; 1, stat2 = 2 * 2 = 4. Legendary sets only name and
        /// color. AttributeDurabilityAndValue runs last because its Epic doubling and value formula
        /// read m_armorQuality.
        /// </summary>
        private void UpdateArmorQuality(int p_quality)
        {
            m_armorQuality = p_quality;

            m_secondaryStat2Amount = 0;

            switch (p_quality)
            {
                case 0: // Common
                    m_armorQualityName = "Common";
                    m_armorQualityColor = Color.gray;
                    m_secondaryStat1Amount = 0;
                    break;

                case 1: // Uncommon
                    m_armorQualityName = "Uncommon";
                    m_armorQualityColor = Color.green;
                    m_secondaryStat1Amount = 2 * m_cityUnlock;
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(14);
                    break;

                case 2: // Rare
                    m_armorQualityName = "Rare";
                    m_armorQualityColor = Color.blue;
                    m_secondaryStat1Amount = 4 * m_cityUnlock;
                    if(m_cityUnlock > 1)
                    {
                        m_secondaryStat2Amount = 2 * m_cityUnlock;
                    }
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(15);
                    break;

                case 3: // Epic
                    m_armorQualityName = "Epic";
                    m_armorQualityColor = Color.magenta;
                    m_secondaryStat1Amount = 4 * m_cityUnlock;
                    if (m_cityUnlock > 1)
                    {
                        m_secondaryStat2Amount = 2 * m_cityUnlock;
                    }
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(16);
                    break;

                case 4: // Legendary
                    m_armorQualityName = "Legendary";
                    m_armorQualityColor = new Color(0.96f, 0.44f, 0.04f);
                    break;
            }
             
            AttributeDurabilityAndValue();
        }

        private void AttributeDurabilityAndValue()
        {
            // The ID is the decimal concatenation of type + 7, a 0 digit and tier + 1. A type
            // value of 1 with tier value 2 gives "8" + "0" + "3" = 803. A tier rank of 10 or more
            // adds a fourth digit.
            int l_idRank1 = (int)m_armorType + 7;

            int l_idRank2 = 0;

            int l_idRank3 = (int)m_armorTier + 1;

            float l_durabilityMultiplier;

            // Body armor gets 1.75, helmets 1.5 and every other type 2.
            if (m_armorType == e_ARMORTYPE.ARMOR)
            {
                l_durabilityMultiplier = 1.75f;
            }
            else if (m_armorType == e_ARMORTYPE.HELMET)
            {
                l_durabilityMultiplier = 1.5f;
            }
            else
            {
                l_durabilityMultiplier = 2;
            }

            int l_tierRank = (int)m_armorTier + 1;

            string l_armorIDText = l_idRank1.ToString() + l_idRank2.ToString() + l_idRank3.ToString();

            m_armorID = int.Parse(l_armorIDText);

            // Durability
            m_maxDurability = (int)(160 * l_durabilityMultiplier * l_tierRank * (m_cityUnlock * 2)); // (pièce d'état 0 * durabilité) * tiers * (cityUnlock * 2) (le multiplicateur de durabilité n'augmente pas avec la qualité)

            // Only quality 3 doubles here; quality 4 keeps the base durability.
            if (m_armorQuality == 3) // > Epic to allow elusive drops 
            {
                m_maxDurability *= 2;
            }

            // Each run refills the piece, so re-running the quality update also restores full
            // durability.
            m_currentDurability = m_maxDurability;

            // Armor value
            m_armorValue = (int)(m_maxDurability * 0.25f) * l_tierRank * m_cityUnlock * (m_armorQuality + 1);

            // The reduction cycles every four tiers on l_tierRank. Continuing the example, 140 at
            // rank 1 becomes (int)(140 * 0.2) = 28. Ranks of 13 and above get no reduction.
            if (l_tierRank == 1 || l_tierRank == 5 || l_tierRank == 9) // Legendary value reduction
            {
                m_armorValue = (int)(m_armorValue * 0.2f);
            }
            else if (l_tierRank == 2 || l_tierRank == 6 || l_tierRank == 10) // Epic value reduction
            {
                m_armorValue = (int)(m_armorValue * 0.3f);
            }
            else if (l_tierRank == 3 || l_tierRank == 7 || l_tierRank == 11) // Rare value reduction
            {
                m_armorValue = (int)(m_armorValue * 0.4f);
            }
            else if (l_tierRank == 4 || l_tierRank == 8 || l_tierRank == 12) // Uncommon value reduction
            {
                m_armorValue = (int)(m_armorValue * 0.5f);
            }
        }

        /// <summary>
        /// Any language other than ENGLISH gets the non-English strings. For secondary stats it
        /// covers VITALITY paired with ENDURANCE or STRENGTH, and ENDURANCE paired with STRENGTH or
        /// anything else. Other pairings keep the names set earlier, which Start fills with the
        /// enum names.
        /// </summary>
        private void UpdateArmorQualityNameLanguage()
        {
            switch (m_armorQuality)
            {
                case 0: // Common
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_armorQualityName = "Common";
                    }
                    else
                    {
                        m_armorQualityName = "Commun";
                    }
                    break;

                case 1: // Uncommon
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_armorQualityName = "Uncommon";
                    }
                    else
                    {
                        m_armorQualityName = "Peu commun";
                    }
                    break;

                case 2: // Rare
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_armorQualityName = "Rare";
                    }
                    else
                    {
                        m_armorQualityName = "Rare";
                    }
                    break;

                case 3: // Epic
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_armorQualityName = "Epic";
                    }
                    else
                    {
                        m_armorQualityName = "Épique";
                    }
                    break;

                case 4: // Legendary
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_armorQualityName = "Legendary";
                    }
                    else
                    {
                        m_armorQualityName = "Légendaire";
                    }
                    break;
            }

            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                m_armorSecondaryStat1Name = m_secondaryStat1.ToString();
                m_armorSecondaryStat2Name = m_secondaryStat2.ToString();
            }
            else
            {
                if (m_secondaryStat1 == e_SECONDARYSTATS.VITALITY)
                {
                    m_armorSecondaryStat1Name = "VITALITÉ";
                    if (m_secondaryStat2 == e_SECONDARYSTATS.ENDURANCE)
                    {
                        m_armorSecondaryStat2Name = ("ENDURANCE");
                    }
                    else if (m_secondaryStat2 == e_SECONDARYSTATS.STRENGTH)
                    {
                        m_armorSecondaryStat2Name = ("FORCE");
                    }
                }
                else if (m_secondaryStat1 == e_SECONDARYSTATS.ENDURANCE)
                {
                    m_armorSecondaryStat1Name = "ENDURANCE";
                    m_armorSecondaryStat2Name = m_secondaryStat2 == e_SECONDARYSTATS.STRENGTH ? "FORCE" : "VITALITÉ";
                }
            }
        }

        // Update ownership status when the item is bought at the shop or found while protecting the player
        private void UpdateOwnership()
        {
            // Only the flag and owner name change; unlike the coroutine path, the piece is not
            // added to EquippedGear here.
            m_isOwnedByPlayer = true;
            m_ownerName = ObjectList.Instance.Player.name;
        }

        // Called on the EnemyObject or Character when taking damage
        private void ReceivingDamage(int[] p_attackInfo)
        {
            // Any hit that leaves durability below 1 disables the whole GameObject and plays no
            // sound. Otherwise shields play the blocking clip and all other types the armor hit
            // clip.
            m_currentDurability -= p_attackInfo[(int)ATTACKINFO.DAMAGE];

            if (m_currentDurability < 1)
            {
                gameObject.SetActive(false);
            }
            else
            {
                if(m_armorType == e_ARMORTYPE.SHIELD)
                {
                    m_armorAudioSource.clip = ObjectList.Instance.BlockingSound;
                }
                else
                {
                    m_armorAudioSource.clip = ObjectList.Instance.ArmorHitSound;
                }
                m_armorAudioSource.Play();
            }
        }

        private void RestoreDurability()
        {
            // Refills to the maximum computed in Start.
            m_currentDurability = m_maxDurability;
        }

        #region GETTERS AND SETTERS

        public int ArmorID
        {
            get
            {
                return m_armorID;
            }
        }

        public e_ARMORTYPE ArmorType
        {
            get
            {
                return m_armorType;
            }
        }

        public e_ARMORTIER ArmorTier
        {
            get
            {
                return m_armorTier;
            }
        }

        public e_SECONDARYSTATS SecondaryStat1
        {
            get
            {
                return m_secondaryStat1;
            }
        }

        public e_SECONDARYSTATS SecondaryStat2
        {
            get
            {
                return m_secondaryStat2;
            }
        }

        /// <summary>
        /// Returns the computed maximum, not the remaining durability.
        /// </summary>
        public int ArmorMaxDurability
        {
            get
            {
                return m_maxDurability;
            }
        }

        public int ArmorValue
        {
            get
            {
                return m_armorValue;
            }
        }

        public int CityUnlock
        {
            get
            {
                return m_cityUnlock;
            }
        }

        public int ArmorQuality
        {
            get
            {
                return m_armorQuality;
            }
        }

        public int SecondaryStat1Amount
        {
            get
            {
                return m_secondaryStat1Amount;
            }
        }

        public int SecondaryStat2Amount
        {
            get
            {
                return m_secondaryStat2Amount;
            }
        }

        public Color ArmorQualityColor
        {
            get
            {
                return m_armorQualityColor;
            }
        }

        public string OwnerName
        {
            get
            {
                return m_ownerName;
            }
        }

        #region NAME LANGUAGE

        /// <summary>
        /// Set in English by UpdateArmorQuality and only localized once
        /// UpdateArmorQualityNameLanguage runs.
        /// </summary>
        public string ArmorQualityName
        {
            get
            {
                return m_armorQualityName;
            }
        }

        public string ArmorSecondaryStat1Name
        {
            get
            {
                return m_armorSecondaryStat1Name;
            }
        }

        public string ArmorSecondaryStat2Name
        {
            get
            {
                return m_armorSecondaryStat2Name;
            }
        }

        #endregion
        
        public bool IsOwnedByPlayer
        {
            get
            {
                return m_isOwnedByPlayer;
            }
        }

        #endregion
    }
}
