/*
 * Computes a weapon's stats and resolves its hits. Start finds the collider and audio source and
 * determines the owner (player, enemy, and whether that enemy is a boss type) before it sets
 * quality and derives ID, damage and value, because the damage rules read the boss flag. Before
 * each swing DamageForNextAttack takes the caller's attack-info array, writes the final damage,
 * clears the per-attack hit list and plays a sound. OnTriggerEnter then records the struck side
 * and sends TakingDamage to each target at most once per attack, with thorn and life-steal side
 * effects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

using GladiatorGame.Manager;
using GladiatorGame.Character;
using GladiatorGame.AI;

namespace GladiatorGame.Equipment
{
    [System.Serializable]
    public class Weapon : MonoBehaviour
    {
        #region VARIABLES

        #region PRIVATES : Weapon attributes

        /// <summary>
        /// Overwritten in Start by AttributeStats, so any Inspector value is replaced by the digits
        /// built from subtype and tier.
        /// </summary>
        [SerializeField]
        private int m_weaponID;

        [SerializeField]
        private e_WEAPONSUBTYPE m_weaponSubType;

        [SerializeField]
        private e_WEAPONTIER m_weaponTier;

        [SerializeField]
        private e_SECONDARYSTATS m_secondaryStat1;

        [SerializeField]
        private e_SECONDARYSTATS m_secondaryStat2;

        [SerializeField]
        private int m_weaponDamage;

        [SerializeField]
        private int m_weaponValue;

        /// <summary>
        /// Multiplier in the damage, value and secondary stat formulas; at 0 the computed damage is
        /// 0 unless a boss or tutorial override replaces it.
        /// </summary>
        [SerializeField]
        private int m_cityUnlock;

        [SerializeField]
        private int m_weaponQuality;

        [SerializeField]
        private int m_secondaryStat1Amount;

        [SerializeField]
        private int m_secondaryStat2Amount;

        private Color m_weaponQualityColor;

        #endregion

        #region PRIVATES : Misc.

        private Collider m_weaponCollider;
        private AudioSource m_weaponAudioSource;
        /// <summary>
        /// Set only for enemy-owned weapons; the thorn branch sends ThornDamage through it.
        /// </summary>
        private NavMeshAgent m_navMeshAgent;

        /// <summary>
        /// Attack data indexed by ATTACKINFO. DamageForNextAttack replaces this array with the
        /// caller's, so both then share one instance and the hit counts written here are visible to
        /// the caller.
        /// </summary>
        private int[] m_attackInfo = new int[7];

        private bool m_isOwnedByPlayer;
        /// <summary>
        /// Set for SemiChampion, GroundSmashChampion, GroundSpikeChampion and Emperor parents. It
        /// switches AttributeStats to fixed city damage and turns off random variation and thorn
        /// damage.
        /// </summary>
        private bool m_isOwnedByBoss;

        private string m_ownerName;

        #region NAMES LANGUAGE

        private string m_weaponQualityName;

        private string m_weaponSecondaryStat1Name;

        private string m_weaponSecondaryStat2Name;

        #endregion

        /// <summary>
        /// Names already hit in the current attack, cleared by DamageForNextAttack. Matching is by
        /// name, so two targets sharing a name count as one.
        /// </summary>
        private List<string> m_enemiesHitNames = new List<string>();

        #endregion

        #endregion

        /// <summary>
        /// CheckIfOwnedByPlayer must run before UpdateWeaponQuality because AttributeStats reads
        /// m_isOwnedByBoss. Unlike Armor, this ownership check is not deferred to the end of the
        /// frame.
        /// </summary>
        private void Start()
        {
            m_weaponCollider = GetComponent<Collider>();
            m_weaponAudioSource = GetComponent<AudioSource>();

            CheckIfOwnedByPlayer();

            UpdateWeaponQuality(0);

            m_weaponSecondaryStat1Name = m_secondaryStat1.ToString();
            m_weaponSecondaryStat2Name = m_secondaryStat2.ToString();
        }

        private void CheckIfOwnedByPlayer()
        {
            if (GetComponentInParent<Character.Character>()) // Cas du joueur
            {
                ObjectList.Instance.EquipmentManager.EquippedGear.Add(gameObject);
                // Registers with the value 3 instead of a value derived from the subtype.
                ObjectList.Instance.EquipmentManager.CheckEquipmentStatus(3);
                m_isOwnedByPlayer = true;
                m_ownerName = ObjectList.Instance.Player.name;
            }
            else if (GetComponentInParent<NavMeshAgent>()) // Cas des ennemis
            {
                m_navMeshAgent = GetComponentInParent<NavMeshAgent>();
                m_ownerName = m_navMeshAgent.name;

                if (GetComponentInParent<SemiChampion>())
                {
                    m_isOwnedByBoss = true;
                }
                else if (GetComponentInParent<GroundSmashChampion>()
                    || GetComponentInParent<GroundSpikeChampion>()
                    || GetComponentInParent<Emperor>())
                {
                    m_isOwnedByBoss = true;
                }
            }
        }

        /// <summary>
        /// Same scheme as the armor quality update: it resets stat2, then sets name, color and
        /// stat1 per quality. Example: Uncommon with m_cityUnlock 3 gives stat1 = 6 and stat2 = 0.
        /// AttributeStats runs last because its Epic doubling and value formula read
        /// m_weaponQuality.
        /// </summary>
        private void UpdateWeaponQuality(int p_quality)
        {
            m_weaponQuality = p_quality;

            m_secondaryStat2Amount = 0;

            switch (p_quality)
            {
                case 0: // Common
                    m_weaponQualityName = "Common";
                    m_weaponQualityColor = Color.gray;
                    m_secondaryStat1Amount = 0;
                    break;

                case 1: // Uncommon
                    m_weaponQualityName = "Uncommon";
                    m_weaponQualityColor = Color.green;
                    m_secondaryStat1Amount = 2 * m_cityUnlock;
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(17);
                    break;

                case 2: // Rare
                    m_weaponQualityName = "Rare";
                    m_weaponQualityColor = Color.blue;
                    m_secondaryStat1Amount = 4 * m_cityUnlock;
                    if (m_cityUnlock > 1)
                    {
                        m_secondaryStat2Amount = 2 * m_cityUnlock; 
                    }
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(18);
                    break;

                case 3: // Epic
                    m_weaponQualityName = "Epic";
                    m_weaponQualityColor = Color.magenta;
                    m_secondaryStat1Amount = 4 * m_cityUnlock;
                    if (m_cityUnlock > 1)
                    {
                        m_secondaryStat2Amount = 2 * m_cityUnlock;
                    }
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(19);
                    break;

                case 4: // Legendary
                    m_weaponQualityName = "Legendary";
                    m_weaponQualityColor = new Color(0.96f, 0.44f, 0.04f);
                    break;
            }

            AttributeStats();
        }

        /// <summary>
        /// In the non-English branch, AGILITY first always pairs with FORCE second, and STRENGTH
        /// first with AGILITÉ second, whatever the actual second stat is. Other first stats keep
        /// the names set earlier.
        /// </summary>
        private void UpdateWeaponQualityNameLanguage()
        {
            switch (m_weaponQuality)
            {
                case 0: // Common
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_weaponQualityName = "Common";
                    }
                    else
                    {
                        m_weaponQualityName = "Commun";
                    }
                    break;

                case 1: // Uncommon
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_weaponQualityName = "Uncommon";
                    }
                    else
                    {
                        m_weaponQualityName = "Peu commun";
                    }
                    break;

                case 2: // Rare
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_weaponQualityName = "Rare";
                    }
                    else
                    {
                        m_weaponQualityName = "Rare";
                    }
                    break;

                case 3: // Epic
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_weaponQualityName = "Epic";
                    }
                    else
                    {
                        m_weaponQualityName = "Épique";
                    }
                    break;

                case 4: // Legendary
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        m_weaponQualityName = "Legendary";
                    }
                    else
                    {
                        m_weaponQualityName = "Légendaire";
                    }
                    break;
            }

            if(ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                m_weaponSecondaryStat1Name = m_secondaryStat1.ToString();
                m_weaponSecondaryStat2Name = m_secondaryStat2.ToString();
            }
            else
            {
                if (m_secondaryStat1 == e_SECONDARYSTATS.AGILITY)
                {
                    m_weaponSecondaryStat1Name = "AGILITÉ";
                    m_weaponSecondaryStat2Name = "FORCE";
                }
                else if (m_secondaryStat1 == e_SECONDARYSTATS.STRENGTH)
                {
                    m_weaponSecondaryStat1Name = "FORCE";
                    m_weaponSecondaryStat2Name = "AGILITÉ";
                }
            }
        }

        private void AttributeStats()
        {
            // Sword and blunt add 1 to the subtype value before it becomes the first ID digit, and
            // spear uses it unchanged. Any other subtype keeps multiplier 0 and so gets 0 damage
            // before overrides.
            int l_idRank1 = (int)m_weaponSubType;
            int l_idRank2 = 0;
            int l_idRank3 = (int)m_weaponTier + 1;

            float l_damageMultiplierFromSubType = 0;

            switch (m_weaponSubType)
            {
                case e_WEAPONSUBTYPE.SWORD:
                    l_damageMultiplierFromSubType = 1;
                    l_idRank1 += 1;
                    break;

                case e_WEAPONSUBTYPE.BLUNT:
                    l_damageMultiplierFromSubType = 1.3f;
                    l_idRank1 += 1;
                    break;

                case e_WEAPONSUBTYPE.SPEAR:
                    l_damageMultiplierFromSubType = 1;
                    break;
            }

            // Kept as float, so the products below are float and truncated once; comparisons with
            // whole numbers stay exact.
            float l_tierRank = (int)m_weaponTier + 1;

            string l_weaponIDText = l_idRank1.ToString() + l_idRank2.ToString() + l_idRank3.ToString();

            m_weaponID = int.Parse(l_weaponIDText);

            // Example: SWORD at tier rank 2 with m_cityUnlock 1 gives (int)(15 * 1 * 2 * 1) = 30.
            m_weaponDamage = (int)(15 * l_damageMultiplierFromSubType * l_tierRank * m_cityUnlock); // 15 * 1 * tiers * cityUnlock

            // Bosses replace the computed damage with fixed values by current city and tier. In
            // CITY1, tiers above 2 get 45; in CITY2, tiers below 3 get 120 and above 5 get 180; in
            // CITY3, tiers below 6 get 315. Other tiers and cities keep the formula. The tutorial
            // check only runs for non-boss weapons.
            if (m_isOwnedByBoss)
            {
                
                if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                {
                    if((int)m_weaponTier > 2)
                        m_weaponDamage = 45;
                }
                else if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                {
                    if((int)m_weaponTier < 3)
                        m_weaponDamage = 120;
                    else if((int)m_weaponTier > 5)
                        m_weaponDamage = 180;
                }
                else if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3)
                {
                    if((int)m_weaponTier < 6)
                        m_weaponDamage = 315;
                }
            }
            else if (GetComponentInParent<TutorialGladiator>())
            {
                m_weaponDamage = 5;
            }

            // Doubling comes after the overrides, so an Epic boss or tutorial weapon doubles its
            // fixed damage as well.
            if (m_weaponQuality == 3) // > Epic to allow elusive drops 
            {
                m_weaponDamage *= 2;
            }

            // Continuing the sword example at Common: 30 * 2 * 4 * 1 * 1 = 240.
            m_weaponValue = (int)(m_weaponDamage * l_tierRank * 4 * m_cityUnlock * (m_weaponQuality + 1));

            // Non-spears cycle every three tier ranks: 1, 4 and 7 halve, and 2, 5 and 8 keep 75%,
            // so 240 at rank 2 becomes 180. Spears cycle every four ranks with steeper cuts up to
            // rank 12. Ranks not listed keep full value.
            if (m_weaponSubType != e_WEAPONSUBTYPE.SPEAR)
            {
                if (l_tierRank == 1 || l_tierRank == 4 || l_tierRank == 7) // Legendary value reduction
                {
                    m_weaponValue = (int)(m_weaponValue * 0.5f);
                }
                else if (l_tierRank == 2 || l_tierRank == 5 || l_tierRank == 8) // Epic value reduction
                {
                    m_weaponValue = (int)(m_weaponValue * 0.75f);
                }
            }
            else
            {
                if (l_tierRank == 1 || l_tierRank == 5 || l_tierRank == 9) // Legendary value reduction
                {
                    m_weaponValue = (int)(m_weaponValue * 0.3f);
                }
                else if (l_tierRank == 2 || l_tierRank == 6 || l_tierRank == 10) // Epic value reduction
                {
                    m_weaponValue = (int)(m_weaponValue * 0.4f);
                }
                else if (l_tierRank == 3 || l_tierRank == 7 || l_tierRank == 11) // Rare value reduction
                {
                    m_weaponValue = (int)(m_weaponValue * 0.5f);
                }
                else if (l_tierRank == 4 || l_tierRank == 8 || l_tierRank == 12) // Uncommon value reduction
                {
                    m_weaponValue = (int)(m_weaponValue * 0.7f);
                }
            }
        }

        // Update ownership status when the item is bought at the shop or found while protecting the player
        private void UpdateOwnership()
        {
            m_isOwnedByPlayer = true;
            m_ownerName = ObjectList.Instance.Player.name;
        }

        /// <summary>
        /// Damage is rebuilt from m_weaponDamage rather than the incoming value, adding 10% per
        /// impact-force point: 30 damage at impact force 5 gives (int)(30 * 1.5) = 45. It must run
        /// before a swing connects, since it also clears the list that limits each target to one
        /// hit.
        /// </summary>
        private void DamageForNextAttack(int[] p_attackInfo)
        {
            m_attackInfo = p_attackInfo;
            m_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(m_weaponDamage * ((m_attackInfo[(int)ATTACKINFO.IMPACTFORCE] * 0.1f) + 1)); // 4 - bonus damage from combat
            m_enemiesHitNames.Clear();

            // Random damage variation
            if (!m_isOwnedByBoss)
            {
                // The int overload excludes the upper bound, so 0, 1 and 2 are equally likely. 0
                // cuts damage to 80% (45 to 36), 2 raises it to 120% (45 to 54), and 1 leaves it
                // unchanged.
                int l_randomVariation = Random.Range(0, 3);

                if (l_randomVariation == 0)
                {
                    m_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(m_attackInfo[(int)ATTACKINFO.DAMAGE] * 0.8f);
                }
                else if (l_randomVariation == 2)
                {
                    m_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(m_attackInfo[(int)ATTACKINFO.DAMAGE] * 1.2f);
                }
            }

            // Attack sound
            if(p_attackInfo[(int)ATTACKINFO.ATTACKTYPE] == (int)ATTACKTYPE.SLASH && m_weaponSubType != e_WEAPONSUBTYPE.SPEAR)
            {
                m_weaponAudioSource.clip = ObjectList.Instance.SlashSound;
            }
            else
            {
                m_weaponAudioSource.clip = ObjectList.Instance.StabThrowHookSound;
            }

            m_weaponAudioSource.Play();

        }

        /// <summary>
        /// Targets are identified by tag, and the struck collider's name gives the side: Front 0,
        /// Left 1, Right 2, Back 3. Any other name leaves the side from the previous hit.
        /// </summary>
        private void OnTriggerEnter(Collider p_other)
        {
            // Hit direction
            if (p_other.tag == "Player" || p_other.tag == "Enemy")
            {
                if (p_other.name == "Front")
                {
                    m_attackInfo[(int)ATTACKINFO.IMPACTSIDE] = 0;
                }
                else if (p_other.name == "Left")
                {
                    m_attackInfo[(int)ATTACKINFO.IMPACTSIDE] = 1;
                }
                else if (p_other.name == "Right")
                {
                    m_attackInfo[(int)ATTACKINFO.IMPACTSIDE] = 2;
                }
                else if (p_other.name == "Back")
                {
                    m_attackInfo[(int)ATTACKINFO.IMPACTSIDE] = 3;
                }

                bool l_enemyAlreadyHitOnce = false;

                // Player-owned weapons never damage the player. The player is reached through
                // ObjectList rather than the collider, so the duplicate check uses the character's
                // Name.
                if (p_other.tag == "Player" && !m_isOwnedByPlayer)
                {
                    for (int i = 0; i < m_enemiesHitNames.Count; i++) // List that make sure only one enemy is hit by the weapon per attack
                    {
                        if (ObjectList.Instance.Character.Name == m_enemiesHitNames[i])
                        {
                            l_enemyAlreadyHitOnce = true;
                        }
                    }

                    if (!l_enemyAlreadyHitOnce)
                    {
                        m_enemiesHitNames.Add(ObjectList.Instance.Character.Name);
                        m_attackInfo[5]++; // 5 - Enemies Hit
                        ObjectList.Instance.Character.SendMessage("TakingDamage", m_attackInfo);

                        // Thorn damage
                        if(ObjectList.Instance.Character.ThornDamage > 0 && !m_isOwnedByBoss && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
                        {
                            m_navMeshAgent.SendMessage("ThornDamage", m_attackInfo);
                        }
                    }
                }
                else if (p_other.tag == "Enemy")
                {
                    NavMeshAgent l_hitEnemy = p_other.GetComponentInParent<NavMeshAgent>();

                    // Player weapons hit each enemy once per attack. Enemy weapons hit other
                    // enemies only in free-for-all combat, and never their own owner, compared by
                    // name.
                    if (m_isOwnedByPlayer)
                    {
                        if (m_enemiesHitNames.Count > 0)
                        {
                            for (int i = 0; i < m_enemiesHitNames.Count; i++) // List that make sure only one enemy is hit by the weapon per attack
                            {
                                if (l_hitEnemy.name == m_enemiesHitNames[i])
                                {
                                    l_enemyAlreadyHitOnce = true;
                                }
                            }
                        }

                        if (!l_enemyAlreadyHitOnce)
                        {
                            m_enemiesHitNames.Add(l_hitEnemy.name);
                            m_attackInfo[5]++; // 5 - Enemies Hit
                            l_hitEnemy.SendMessage("TakingDamage", m_attackInfo);

                            // LifeSteal event when the player attack an enemy (if the player is attacking)
                            if (ObjectList.Instance.Character.LifeSteal > 0 && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE && p_other.GetComponentInParent<Animator>() && p_other.GetComponentInParent<Animator>().GetBool("IsAlive")) // No lifesteal if combat is over when the attack ends
                            {
                                ObjectList.Instance.Character.SendMessage("LifeStealEvent", m_attackInfo[(int)ATTACKINFO.DAMAGE]);
                            }
                        }
                    }
                    else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.FREEFORALL && m_ownerName != l_hitEnemy.name) // Free for all case
                    {
                        if (m_enemiesHitNames.Count > 0)
                        {
                            for (int i = 0; i < m_enemiesHitNames.Count; i++) // List that make sure only one enemy is hit by the weapon per attack
                            {
                                if (l_hitEnemy.name == m_enemiesHitNames[i])
                                {
                                    l_enemyAlreadyHitOnce = true;
                                }
                            }
                        }

                        if (!l_enemyAlreadyHitOnce)
                        {
                            m_enemiesHitNames.Add(l_hitEnemy.name);
                            m_attackInfo[5]++; // 5 - Enemies Hit
                            l_hitEnemy.SendMessage("TakingDamage", m_attackInfo);
                        }
                    }
                }
            }
        }

        private void OnCollisionEnter(Collision p_collision) // Fall to the ground if the weapon can't get into the arena
        {
            // This zeroes the velocity of the player character's WeaponRBody on touching an object
            // tagged Arena or Ground.
            if (p_collision.gameObject.tag == "Arena" || p_collision.gameObject.tag == "Ground")
            {
                ObjectList.Instance.Character.WeaponRBody.velocity = Vector3.zero;
            }
        }

        #region GETTERS AND SETTERS

        public int WeaponID
        {
            get
            {
                return m_weaponID;
            }
        }

        public e_WEAPONSUBTYPE WeaponSubType
        {
            get
            {
                return m_weaponSubType;
            }
        }

        public e_WEAPONTIER WeaponTier
        {
            get
            {
                return m_weaponTier;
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

        public int WeaponDamage
        {
            get
            {
                return m_weaponDamage;
            }
        }

        public int WeaponValue
        {
            get
            {
                return m_weaponValue;
            }
        }

        public int CityUnlock
        {
            get
            {
                return m_cityUnlock;
            }
        }

        public int WeaponQuality
        {
            get
            {
                return m_weaponQuality;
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

        public Color WeaponQualityColor
        {
            get
            {
                return m_weaponQualityColor;
            }
        }

        public Collider WeaponCollider
        {
            get
            {
                return m_weaponCollider;
            }
        }

        /// <summary>
        /// Returns the live array, which is shared with the last caller of DamageForNextAttack.
        /// </summary>
        public int[] AttackInfo
        {
            get
            {
                return m_attackInfo;
            }
        }

        public bool IsOwnedByPlayer
        {
            get
            {
                return m_isOwnedByPlayer;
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
        /// Set in English by UpdateWeaponQuality and only localized once
        /// UpdateWeaponQualityNameLanguage runs.
        /// </summary>
        public string WeaponQualityName
        {
            get
            {
                return m_weaponQualityName;
            }
        }

        public string WeaponSecondaryStat1Name
        {
            get
            {
                return m_weaponSecondaryStat1Name;
            }
        }

        public string WeaponSecondaryStat2Name
        {
            get
            {
                return m_weaponSecondaryStat2Name;
            }
        }

        #endregion

        #endregion
    }
}
