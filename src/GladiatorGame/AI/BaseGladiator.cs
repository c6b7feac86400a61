using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using GladiatorGame.Manager;
using GladiatorGame.Equipment;

namespace GladiatorGame.AI
{
    public class BaseGladiator : StatsManager {
        // References
        protected Transform m_target;
        protected Transform m_canvasPivot;
        protected NavMeshAgent m_agent;
        protected Animator m_anim;
        protected Animator m_feetAnim;
        protected AudioSource m_audioSource;
        protected AudioSource m_feetAudioSource;
        protected Collider m_weaponCollider;
        protected GameObject m_shield;
        protected Image m_healthBar;
        protected Text m_nameText;
        protected Text m_damageInfoText;
        protected Button m_pushButton;
        protected Vector3 m_damageInfoTextDefaultSize;
        // Variables
        protected int m_level;
        protected float m_range;
        protected bool m_isAttacking;
        protected bool m_wasHit;
        protected bool m_isBleeding;
        // Entity properties
        protected bool m_isAlive;
        protected bool m_isBoss;
        protected e_WEAPONSUBTYPE m_weaponSubType;
        // Coroutines
        protected Coroutine m_coroutine;
        protected Coroutine m_bleedingCoroutine;


        void Start () {
            // Get component references
            m_agent = GetComponent<NavMeshAgent>();
            m_anim = GetComponent<Animator>();
            // Every reference here is found by child index, so reordering the prefab's children
            // breaks these lookups.
            m_feetAnim = transform.GetChild(3).GetComponent<Animator>();
            m_audioSource = GetComponent<AudioSource>();
            m_feetAudioSource = m_feetAnim.gameObject.GetComponent<AudioSource>();
            // Get UI references
            m_canvasPivot = transform.GetChild(9);
            m_healthBar = m_canvasPivot.GetChild(1).GetChild(0).GetComponent<Image>();
            m_nameText = m_canvasPivot.GetChild(1).GetChild(1).GetComponent<Text>();
            m_damageInfoText = m_canvasPivot.GetChild(0).GetChild(0).GetComponent<Text>();
            m_damageInfoTextDefaultSize = m_damageInfoText.transform.localScale;
            m_pushButton = m_canvasPivot.GetChild(2).GetChild(0).GetComponent<Button>();
            // Generate gladiator stats
            if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE) {
                GenerateRandomStats();
            //Or apply special stats
            } else {
                BlacksmithChallengeStats();
            }
            // Read from the agent before AdjustMovementSpeed runs. Bleeding later restores the
            // agent to this stored value.
            m_defaultMovementSpeed = m_agent.speed;
            AdjustMovementSpeed();
            // Calculate level (display purposes only for now)
            m_level = (m_vitality + m_strength + m_agility) / 4;
            // Generate name and display level
            m_nameText.text = GetRandomName();
            // The level was computed just above with integer division: stats 10, 12 and 8 give 30
            // / 4 = 7. Death experience scales with it too.
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH) {
                m_nameText.text += " (Level " + m_level + ")";
            } else {
                m_nameText.text += " (Niveau " + m_level + ")";
            }
            // Set attack range
            m_range = 1.75f;
            // Set alive state
            m_isAlive = true;
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);
            // Get closest target
            m_target = GetClosestTarget("Player").transform;
            // Get weapon & shield & weapon styles references
            StartCoroutine(GetEquipmentReferences());
        }

        /// <summary>
        /// Runs one frame late so that equipment spawned under the hand slots exists. A weapon must
        /// be present, because its subtype is read through the collider.
        /// </summary>
        protected IEnumerator GetEquipmentReferences() {
            // Wait for remaining equipment pieces to be loaded
            yield return new WaitForEndOfFrame();
            // Get equipment references
            if (transform.GetChild(2).GetChild(0).GetChild(2).childCount > 0) {
                m_weaponCollider = transform.GetChild(2).GetChild(0).GetChild(2).GetChild(0).GetComponent<Collider>();
            }
            if (transform.GetChild(1).GetChild(0).GetChild(2).childCount > 0) {
                m_shield = transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).gameObject;
            }
            // Get weapon styles
            m_weaponSubType = m_weaponCollider.GetComponent<Weapon>().WeaponSubType;
        }
        
        /// <summary>
        /// Every branch that isn't chasing zeroes Speed, silences the feet and stops the agent. An
        /// attack starts only in range, when not already attacking, and when the player is alive.
        /// </summary>
        void FixedUpdate () {
            // Check if game is paused
            if (!ObjectList.Instance.MainManager.CombatIsPaused) {
                //Look if enemy is alive and target is actually a living target
                if (m_anim.GetBool("IsAlive") && m_target != null) {
                    // Look at target + turn canvas so you can read it properly
                    transform.LookAt(m_target);
                    m_canvasPivot.LookAt(ObjectList.Instance.CombatCamera.transform);
                    // Check if fight is on
                    if (ObjectList.Instance.MainManager.CombatIsOn) {
                        // If player is not in range
                        if (!IsInRangeOf(m_target) && !m_isAttacking) {
                            // Move towards player
                            m_agent.destination = m_target.position;
                            // Movement animations
                            m_anim.SetFloat("Speed", 1f);
                            m_feetAnim.SetFloat("Speed", 1f);
                            m_feetAudioSource.enabled = true;
                            // Resume NavMeshAgent movement
                            m_agent.isStopped = false;
                            // Disable push button
                            m_pushButton.interactable = false;
                        // If player is in range stop enemy
                        } else {
                            // Also reached while an attack runs even if the target has left range,
                            // so the enemy stays rooted until the attack ends.
                            m_anim.SetFloat("Speed", 0);
                            m_feetAnim.SetFloat("Speed", 0);
                            m_feetAudioSource.enabled = false;
                            m_agent.isStopped = true;
                            // Enable push button
                            m_pushButton.interactable = true;
                            // If enemy is not attacking, attack
                            if (!m_isAttacking && ObjectList.Instance.Character.IsPlayerAlive) {
                                // Kept so TakingDamage can interrupt this attack.
                                m_coroutine = StartCoroutine(Attack());
                            }
                        }
                    } else {
                        m_anim.SetFloat("Speed", 0);
                        m_feetAnim.SetFloat("Speed", 0);
                        m_feetAudioSource.enabled = false;
                        m_agent.isStopped = true;
                    }
                } else {
                    m_anim.SetFloat("Speed", 0);
                    m_feetAnim.SetFloat("Speed", 0);
                    m_feetAudioSource.enabled = false;
                    m_agent.isStopped = true;
                }
            // When pausing
            } else {
                m_anim.SetFloat("Speed", 0);
                m_feetAnim.SetFloat("Speed", 0);
                m_feetAudioSource.enabled = false;
                m_agent.isStopped = true;
                return;
            }
        }            
        

        
        /// <summary>
        /// Attack info is seven ints: damage, attack type, attacker id, hit direction, strength,
        /// facing and crit flag. TakingDamage and the equipment receivers read the same layout.
        /// </summary>
        protected IEnumerator Attack() {
            // Enemy is attacking
            m_isAttacking = true;
            m_anim.SetBool("IsAttacking", m_isAttacking);
            // Select attack type
            int t_random = 0;
            // Int Range excludes the upper bound, so this is 0 or 1. Values below 2 in slot 1
            // count as weapon hits.
            t_random = UnityEngine.Random.Range(0, 2);
            //Pass damage info to playerhealth
            int[] t_attackInfo = new int[7];
            // [0] = Damage
            t_attackInfo[0] = m_damage;
            // [1] = AttackType
            t_attackInfo[1] = t_random; 
            // [2] = GladiatorArrayID
            t_attackInfo[2] = GetIDInList();
            // [3] = Direction the hit comes from
            t_attackInfo[3] = 0;
            // [4] = Strength, 
            t_attackInfo[4] = m_strength;
            // [5] = Which way is facing hero
            t_attackInfo[5] = 0;
            // [6] = Set critical flag
            t_attackInfo[6] = 0;
            // Set Slash attack
            if (t_random == 0) {
                if (m_weaponSubType == e_WEAPONSUBTYPE.BLUNT || m_weaponSubType == e_WEAPONSUBTYPE.SWORD) {
                    m_anim.SetTrigger("SlashAttack");
                } else {
                    m_anim.SetTrigger("PokeAttack");
                }
            // Set PokeAttack/Kick attack
            } else if (t_random == 1) {
                if (m_weaponSubType == e_WEAPONSUBTYPE.BLUNT) {
                    m_anim.SetTrigger("VerticalSlashAttack");
                } else {
                    m_anim.SetTrigger("PokeAttack");
                }
            }
            // Set attack speed
            m_anim.speed = m_animationSpeed;
            // Wait for contact frames to set attack on
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.25f);
            // Enable weapon collider once
            m_weaponCollider.gameObject.SendMessage("DamageForNextAttack", t_attackInfo);
            // Switched on only after the weapon received this attack's info, so the first contact
            // already uses it.
            m_weaponCollider.enabled = true;
            // Wait for weapon contact frames to end, then disable weapon
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.5f);
            // The collider is live from 25% to 75% of the clip's length. A 1.2 s clip turns it on
            // at 0.3 s and off 0.6 s later.
            m_weaponCollider.enabled = false;
            // Attack is over
            m_isAttacking = false;
            // Not reached if TakingDamage stops this coroutine. That path clears m_isAttacking,
            // the animator's flag and the speed itself.
            m_anim.SetBool("IsAttacking", m_isAttacking);
            // Restore attack speed
            m_anim.speed = 1;
        }

        /// <summary>
        /// Zero or negative damage is ignored. The damage slot is rewritten in place, so the
        /// caller's array holds the final value afterwards. Modifiers run first: facing, crit, stab
        /// and armour bonus. Then exactly one of shield, armour, robe or health takes the hit.
        /// </summary>
        protected virtual void TakingDamage(int[] p_attackInfo) {
            // Check if entity is alive and if it's not healing
            if (m_anim.GetBool("IsAlive") && p_attackInfo[0] > 0) {
                bool t_critFlag = false;
                // Stop movement
                m_agent.isStopped = true;
                // Turn weapon off, if attack was on
                m_weaponCollider.enabled = false;
                // Interrupt attack if hit by a regular attack & if not boss
                if (p_attackInfo[1] < 2 && m_coroutine != null && !m_isBoss) {
                    // Only weapon hits (type below 2) interrupt. Bleeding and thorns use type 2
                    // and never cancel a non-boss attack.
                    StopCoroutine(m_coroutine);
                    // Stop attack if this enemy was attacking, with the cleanup the attack skips
                    if (m_isAttacking) {
                        m_isAttacking = false;
                        m_anim.SetBool("IsAttacking", m_isAttacking);
                        m_anim.speed = 1;
                    }
                }
                // Reduce damage depending on which way the unit is facing
                // 2 = Fully (50 %), above = 25 %
                if (p_attackInfo[5] > 1) {
                    // Integer truncation: 40 becomes 20 when facing is 2, and 10 when it is 3 or
                    // more.
                    if (p_attackInfo[5] == 2) {
                        p_attackInfo[0] = (int)(p_attackInfo[0] * 0.5f); 
                    } else {
                        p_attackInfo[0] = (int)(p_attackInfo[0] * 0.25f);
                    }
                }
                // Critical flag found
                if (p_attackInfo[6] == 1) {
                    t_critFlag = true;
                    p_attackInfo[0] *= 2;
                    // Scaled only from the default size, so repeated crits never keep growing the
                    // text.
                    if (m_damageInfoText.transform.localScale == m_damageInfoTextDefaultSize) {
                        m_damageInfoText.transform.localScale *= 2;
                    }
                } else {
                    m_damageInfoText.transform.localScale = m_damageInfoTextDefaultSize;
                }
                // Check if attack is from player (-1) & if stab upgrade is unlocked
                if (p_attackInfo[2] == -1 && p_attackInfo[5] < 2 && ObjectList.Instance.Character.StabUpgrade > 0) {
                    // Check if hero class matches the attack type
                    if (((ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR && p_attackInfo[1] == 1) || (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN && p_attackInfo[1] == 0))) {
                        // Check if three stacks are set and deal double damage
                        if (ObjectList.Instance.Character.StabStacks == 3 && !t_critFlag) {
                            // Needs a player hit (attacker -1) with no facing reduction, a
                            // matching class and exactly three stacks. It is skipped when already
                            // critical, so crit and stab never stack to x4.
                            p_attackInfo[0] *= 2;
                            t_critFlag = true;
                            if (m_damageInfoText.transform.localScale == m_damageInfoTextDefaultSize) {
                                m_damageInfoText.transform.localScale *= 2;
                            }
                        }
                        // Update stack info in all cases
                        ObjectList.Instance.Character.SendMessage("UpdateStabStacks"); 
                    }
                }

                // Check if entity is blocking & wields a shield & attack doesnt come from ground pound
                if (m_anim.GetBool("IsBlocking") && m_shield != null && m_shield.activeInHierarchy && p_attackInfo[3] != 3) {
                    // A ground pound (direction 3) bypasses the block. A non-boss blocker loses no
                    // health because the shield takes the whole hit.
                    if (!m_isBoss) {
                        // Check if arena bonus is > 0 and add damage
                        if (p_attackInfo[2] == -1 && ObjectList.Instance.Character.ArmorBonusDamage > 0) {
                            // Bonus is a percentage: a bonus of 20 on 50 damage adds 10, giving
                            // 60.
                            p_attackInfo[0] += (int)((0.01f * ObjectList.Instance.Character.ArmorBonusDamage) * p_attackInfo[0]);
                        }
                        // Send info to shield to decrease durability
                        m_shield.SendMessage("ReceivingDamage", p_attackInfo);
                        // Set animation
                        m_anim.SetTrigger("HitWhileBlocking");
                        // If attack isnt a special attack from the hero, knock him back
                        if (!ObjectList.Instance.Character.IsUsingSpecialAttack && !m_isBoss) {
                            m_agent.velocity += transform.forward * 4.5f;
                        }
                    } else { // Check arena bonuses, adjust damage and do half damage
                        // Check if arena bonus is > 0 and add damage
                        if (p_attackInfo[2] == -1 && ObjectList.Instance.Character.ArmorBonusDamage > 0) {
                            p_attackInfo[0] += (int)((0.01f * ObjectList.Instance.Character.ArmorBonusDamage) * p_attackInfo[0]);
                        }
                        // Set animation
                        m_anim.SetTrigger("HitWhileBlocking");
                        // Take half the pain
                        m_currentHP -= (int)(p_attackInfo[0] * 0.5f);
                        // Bosses block only half after the bonus, so 60 damage costs 30 HP.
                        m_healthBar.fillAmount = (float)m_currentHP/(float)m_totalHP;
                        // Is he dead now?
                        if (m_currentHP < 1) {
                            StartCoroutine(DeactivateEntity());
                        }
                    }
                    // Shield and boss info
                    m_damageInfoText.color = Color.gray; 
                // If not, check if he has an armor equipped
                } else if (transform.GetChild(0).GetChild(0).GetChild(1).childCount > 0 && transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject.activeInHierarchy && !m_isBoss) {
                    // Check if arena bonus is > 0 and add damage
                    if (p_attackInfo[2] == -1 && ObjectList.Instance.Character.ArmorBonusDamage > 0) {
                        // Armour and robe absorb the whole hit and health stays unchanged. Bosses
                        // skip both and fall through to health.
                        p_attackInfo[0] += (int)((0.01f * ObjectList.Instance.Character.ArmorBonusDamage) * p_attackInfo[0]);
                    }
                    // Damage armor
                    transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject.SendMessage("ReceivingDamage", p_attackInfo);
                    // Armor info
                    m_damageInfoText.color = Color.gray;
                // If not, check if he has a robe equipped
                } else if (transform.GetChild(0).GetChild(1).childCount > 0 && transform.GetChild(0).GetChild(1).GetChild(0).gameObject.activeInHierarchy && !m_isBoss) {
                    // Check if arena bonus is > 0 and add damage
                    if (p_attackInfo[2] == -1 && ObjectList.Instance.Character.ArmorBonusDamage > 0) {
                        p_attackInfo[0] += (int)((0.01f * ObjectList.Instance.Character.ArmorBonusDamage) * p_attackInfo[0]);
                    }
                    // Damage robe
                    transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SendMessage("ReceivingDamage", p_attackInfo);
                    // Robe info
                    m_damageInfoText.color = Color.gray;
                // Take damage, damage info set inside if
                } else {
                    // Take pain!
                    m_currentHP -= p_attackInfo[0];
                    m_healthBar.fillAmount = (float)m_currentHP/(float)m_totalHP;
                    // Red info
                    m_damageInfoText.color = Color.red;
                    // Is he dead now?
                    if (m_currentHP < 1) {
                        StartCoroutine(DeactivateEntity());
                        // Remove from free for all list to not have survival problems
                        if (ObjectList.Instance.CombatManager.IsFreeForAll) {
                            // Dropped from the survivors list here so a dead gladiator is never
                            // counted as still standing.
                            ObjectList.Instance.CombatManager.FreeForAllSurvivors.Remove(this.gameObject);
                        }
                    // If alive, make him play animation to be hit depending on from where he was hit
                    } else if (p_attackInfo[1] < 2) {
                        // Only weapon hits stagger. Each case picks its own animation, knockback
                        // direction and sound. Special attacks and bosses get no knockback.
                        switch (p_attackInfo[3]) {
                            // THIS WAS HIT FROM LEFT
                            case 0: 
                                m_anim.SetTrigger("HitFromLeft");
                                // If attack isnt a special attack, knock him back
                                if (!ObjectList.Instance.Character.IsUsingSpecialAttack && !m_isBoss) {
                                    m_agent.velocity -= transform.forward * 7.5f;
                                }
                                m_audioSource.clip = ObjectList.Instance.HitLeftSound;
                                break;
                            // 1 THIS WAS HIT FROM THE SIDE
                            case 1: 
                                m_anim.SetTrigger("HitFromLeft");
                                // If attack isnt a special attack, knock him back
                                if (!ObjectList.Instance.Character.IsUsingSpecialAttack && !m_isBoss) {
                                    m_agent.velocity -= transform.right * 7.5f;
                                }
                                m_audioSource.clip = ObjectList.Instance.HitLeftSound;
                                break;
                            // 2 THIS WAS HIT FROM RIGHT
                            case 2: 
                                m_anim.SetTrigger("HitFromRight");
                                // If attack isnt a special attack, knock him back
                                if (!ObjectList.Instance.Character.IsUsingSpecialAttack && !m_isBoss) {
                                    m_agent.velocity += transform.right * 7.5f;
                                }
                                m_audioSource.clip = ObjectList.Instance.HitRightSound;
                                break;
                            // 3 THIS WAS HIT FROM BACK
                            case 3: 
                                m_anim.SetTrigger("HitFromBack");
                                // If attack isnt a special attack, knock him back
                                if (!ObjectList.Instance.Character.IsUsingSpecialAttack && !m_isBoss) {
                                    m_agent.velocity += transform.forward * 12f;
                                }
                                m_audioSource.clip = ObjectList.Instance.HitBackSound;
                                break;
                        }
                        // Wait a bit...
                        StartCoroutine(HitEffect());
                        // Play sound effect
                        m_audioSource.Play();
                        // Check for bleeding effect (heavy knife) && slash thrown upgrade
                        if ((ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR && p_attackInfo[1] == 0 && ObjectList.Instance.Character.SlashThrowUpgrade > 0) && !m_isBoss) {
                            // A new qualifying slash restarts bleeding instead of stacking a
                            // second one, resetting it to five ticks.
                            if (m_bleedingCoroutine != null) {
                                StopCoroutine(m_bleedingCoroutine);
                            }
                            m_bleedingCoroutine = StartCoroutine(BleedingEffect());
                        }
                    }
                }
                // Check if critical flag was found and activate crit color
                if (t_critFlag) {
                    // Applied last so it overrides the gray or red chosen above.
                    m_damageInfoText.color = new Color(0.96f, 0.44f, 0.04f);
                }
                // Restore movement
                m_agent.isStopped = false;
                // Show info
                m_damageInfoText.text = "-" + p_attackInfo[0];
                // The number shown is the value after all modifiers.
                StartCoroutine(DeactivateDamageInfoText());
            }
        }

        protected IEnumerator HitEffect() {
            m_wasHit = true;
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);
            m_wasHit = false;
        }

        /// <summary>
        /// Example: ThornDamage 10 and total durability 200 give 0.0015 × 10 × 200 = 3. Type 2
        /// keeps it from interrupting or staggering.
        /// </summary>
        protected void ThornDamage() {
            int[] t_attackInfo = new int[7];
            t_attackInfo[0] = (int)(0.0015f * ObjectList.Instance.Character.ThornDamage * ObjectList.Instance.EquipmentManager.TotalArmorDurability);
            t_attackInfo[1] = 2;
            TakingDamage(t_attackInfo);
        }

        protected IEnumerator BleedingEffect() {
            int t_ticksLeft = 5;
            int[] t_damageInfo = new int[7];
            // One percent of total HP per tick, truncated. Below 100 total HP the tick is 0, and
            // TakingDamage ignores it.
            t_damageInfo[0] = (int)(m_totalHP * 0.01f);
            t_damageInfo[1] = 2; //No specific attack
            // Set slow
            m_agent.speed = m_defaultMovementSpeed * 0.7f;
            m_isBleeding = true;
            // Do damage of totalHp * 0.01f for n secs
            while (t_ticksLeft > 0) {
                yield return new WaitForSeconds(1);
                t_ticksLeft--;
                TakingDamage(t_damageInfo);
            }
            // Restore movement speed
            m_agent.speed = m_defaultMovementSpeed;
            m_isBleeding = false;
        }

        protected void PushEffect() {
            // Send info to hero to raise the push flag and prevent getting punched
            ObjectList.Instance.Character.Push();
            // The agent is stopped only around the velocity change and resumes within the same
            // call.
            m_agent.isStopped = true;
            // Knock him back, less if hero is tired
            if (!ObjectList.Instance.Character.IsTired) {
                m_agent.velocity -= transform.forward * 16f;
            } else {
                m_agent.velocity -= transform.forward * 8f;
            }
            // Restore state
            m_agent.isStopped = false;
        }
        
        protected IEnumerator DeactivateDamageInfoText() {
            m_damageInfoText.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            m_damageInfoText.gameObject.SetActive(false);
        }

        /// <summary>
        /// IsAlive is cleared first so FixedUpdate and TakingDamage stop acting on this gladiator.
        /// </summary>
        protected IEnumerator DeactivateEntity() {
            // Set dying...
            m_agent.isStopped = true;
            m_anim.SetTrigger("Death");
            m_feetAnim.SetTrigger("Death");
            m_anim.SetBool("IsAlive", false);
            m_feetAnim.SetBool("IsAlive", false);
            // Check type for EXP
            if (!m_isBoss) {
                // If elite is dead. An elite is a BaseGladiator too, so it is tested first.
                if (this.GetComponent<EliteGladiator>()) {
                    // Experience is 25, 50 or 100 per level. A level 7 boss gives 700.
                    ObjectList.Instance.MainManager.ExpGainedEvent(50 * m_level);
                // If basic is dead
                } else if (this.GetComponent<BaseGladiator>()) {
                    ObjectList.Instance.MainManager.ExpGainedEvent(25 * m_level);
                }
            } else {
                ObjectList.Instance.MainManager.ExpGainedEvent(100 * m_level);
            }
            // Notify auto target that it is dead
            if (ObjectList.Instance.Character.AutoTarget != null && ObjectList.Instance.MainManager.AutoTargetStatus == 1 && this.transform == ObjectList.Instance.Character.AutoTarget) {
                ObjectList.Instance.Character.transform.GetChild(13).SendMessage("UpdateAutoTargetLifeStatus", false);
            }
            // AI Gladiators require a little more
            if (this.GetComponent<SemiChampion>()) {
                // With these two special attacks, only the attack's effect object is hidden here.
                // The gladiator stays active and the wave is not checked on this path.
                if (this.GetComponent<SemiChampion>().CurrentSpecialAttack == e_SPECIALATTACK.GROUNDSLAM) {
                    transform.GetChild(14).gameObject.SetActive(false);
                } else if (this.GetComponent<SemiChampion>().CurrentSpecialAttack == e_SPECIALATTACK.RAPIDATTACKS) {
                    transform.GetChild(15).gameObject.SetActive(false);
                } else {
                    // Play sound
                    m_audioSource.clip = ObjectList.Instance.DyingSound;
                    m_audioSource.Play();
                    // Wait until anim has ended
                    yield return new WaitForSeconds(2);
                    // Deactivate
                    this.gameObject.SetActive(false);
                    // Check current wave state
                    ObjectList.Instance.CombatManager.CheckCurrentWaveState();
                }
            } else {
                // Play sound
                m_audioSource.clip = ObjectList.Instance.DyingSound;
                // The two second wait lets the death animation and sound play. The wave check runs
                // only after the object is inactive.
                m_audioSource.Play();
                // Wait until anim has ended
                yield return new WaitForSeconds(2);
                // Deactivate
                this.gameObject.SetActive(false);
                // Check current wave state
                ObjectList.Instance.CombatManager.CheckCurrentWaveState();
            }
        }

        /// <summary>
        /// At least one object must carry the tag, or indexing the first element throws. With
        /// &lt;=, a tie goes to the later object.
        /// </summary>
        protected GameObject GetClosestTarget(string p_tag) {
			GameObject[] t_targets = GameObject.FindGameObjectsWithTag(p_tag);
            GameObject t_closestTarget = t_targets[0];
            foreach (GameObject t_item in t_targets) {
                if ((Vector3.Distance(transform.position, t_item.transform.position) <= Vector3.Distance(transform.position, t_closestTarget.transform.position))) {
                    t_closestTarget = t_item;
                }
            }
            return t_closestTarget;
        }

		/// <summary>
		/// Measured between pivots in 3D. The range is exclusive, so exactly 1.75 counts as out of
		/// range.
		/// </summary>
		protected bool IsInRangeOf(Transform p_target) {
            // Adjust this to calculate distance between feet, not y pivot
            float t_distance = Vector3.Distance(transform.position, p_target.position);
            // Check if player is in circle
            return t_distance < m_range;
        }
        /// <summary>
        /// Matches by name in the first wave list only. The last match wins, and no match returns
        /// 0, the same as the first entry.
        /// </summary>
        protected int GetIDInList() {
            int t_id = 0;
            // Iterate over list 1
            for (int i = 0; i < ObjectList.Instance.CombatManager.Wave1Mobs.Count; i++) {
                if (ObjectList.Instance.CombatManager.Wave1Mobs[i].name == this.name) {
                    t_id = i;
                }
            }
            // Return winner
            return t_id;
        }

        public int CurrentHP {
            get { return m_currentHP; }
        }
        public int TotalHP {
            get { return m_totalHP; }
        }
    }
}
