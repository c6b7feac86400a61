/*
 * Drives a boss gladiator that chases the closest "Player"-tagged target and fights in four health
 * stages, each stage removing a piece of armour and changing its pace. Start gathers references,
 * sets the name, sets stats scaled by earlier wins and enters stage 1. Outside tournaments it also
 * starts a slam cycle that ticks once a second. On each physics tick FixedUpdate checks the health
 * thresholds to advance the stage, then either walks to the target or stands and uses the smash
 * special, which has a cooldown that depends on the stage, or a normal attack. The smash and the
 * slam set m_isAttacking, and every place that starts an attack checks that flag first. The smash
 * also clears m_target, which holds FixedUpdate in its idle branch until the smash restores the
 * target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using GladiatorGame.Manager;
using GladiatorGame.Character;

namespace GladiatorGame.AI
{
    public class GroundSmashChampion : BaseGladiator
    {
        /// <summary>
        /// Distance under which the boss stops to smash instead of walking. Start sets it to 10,
        /// and the check is strict, so at exactly 10 units the boss keeps walking.
        /// </summary>
        private float m_specialRange;
        /// <summary>
        /// False while the smash cooldown runs. Start sets it true, and SpecialAttackCooldown
        /// clears it and sets it true again when the wait ends.
        /// </summary>
        private bool m_canCastSpecialAttack;

        /// <summary>
        /// Exactly one of the four stage flags is true once Start has run, because
        /// ActivateNextStage clears the previous flag as it sets the next. FixedUpdate uses these
        /// flags for its threshold checks and for the melee-only rule of the final stage.
        /// </summary>
        private bool m_firstStageOn;
        private bool m_secondStageOn;
        private bool m_thirdStageOn;
        private bool m_finalStageOn;
        /// <summary>
        /// Armour pieces found by fixed child paths in Start. Stages 2, 3 and 4 hide indices 0, 1
        /// and 2 in turn.
        /// </summary>
        private List<GameObject> m_bossEquipment = new List<GameObject>();

        // Use this for initialization
        void Start()
        {
            m_agent = GetComponent<NavMeshAgent>();
            m_anim = GetComponent<Animator>();
            // Child 3 holds the feet animator and its audio source, and child 9 is the canvas
            // pivot. These indices and the canvas sub-paths below must match the prefab hierarchy.
            m_feetAnim = transform.GetChild(3).GetComponent<Animator>();
            m_audioSource = GetComponent<AudioSource>();
            m_feetAudioSource = m_feetAnim.gameObject.GetComponent<AudioSource>();
            m_canvasPivot = transform.GetChild(9);
            m_healthBar = m_canvasPivot.GetChild(1).GetChild(0).GetComponent<Image>();
            m_nameText = m_canvasPivot.GetChild(1).GetChild(1).GetComponent<Text>();
            m_damageInfoText = m_canvasPivot.GetChild(0).GetChild(0).GetComponent<Text>();
            m_damageInfoTextDefaultSize = m_damageInfoText.transform.localScale;
            m_pushButton = m_canvasPivot.GetChild(2).GetChild(0).GetComponent<Button>();
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                m_nameText.text = "Titus, the Ground Smasher";
            }
            else
            {
                m_nameText.text = "Titus, l'Écraseur";
            }
            // Alive before the slam cycle below starts, as its loop runs only while alive.
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);
            if(ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
            {
                // Vitality and strength each grow by 4 per earlier win of this fight type. For
                // example, 2 wins give vitality 36 and strength 18.
                m_vitality = 28 + ObjectList.Instance.MainManager.FirstTournamentWins * 4;
                m_strength = 10 + ObjectList.Instance.MainManager.FirstTournamentWins * 4;
            }
            else
            {
                m_vitality = 28 + ObjectList.Instance.MainManager.FirstCityChampionWins * 4;
                m_strength = 10 + ObjectList.Instance.MainManager.FirstCityChampionWins * 4;
                // The slam cycle starts only here, so it never runs in tournament fights.
                StartCoroutine(GroundSlamCycle());
            }
            m_agility = 10;
            AdjustVitality();
            AdjustStrength();
            AdjustAgility();
            // Integer quarter of the three stats after the Adjust calls. For example, 36 + 18 + 10
            // = 64 gives level 16.
            m_level = (m_vitality + m_strength + m_agility) / 4;
            m_range = 2.0f;
            m_specialRange = 10.0f;
            // Captured before stage 1 so that every stage speed is a multiple of the agent's
            // configured speed.
            m_defaultMovementSpeed = m_agent.speed;
            // Closest Player-tagged object at spawn. After a smash, the target is set to
            // ObjectList's Player instead.
            m_target = GetClosestTarget("Player").transform;
            StartCoroutine(GetEquipmentReferences());
            m_bossEquipment.Add(transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_bossEquipment.Add(transform.GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_bossEquipment.Add(transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).gameObject);
            // Stage 1 halves the walking speed, so it must run after m_defaultMovementSpeed is
            // captured.
            ActivateNextStage(1);
            m_isBoss = true;
            m_canCastSpecialAttack = true;
        }

        void FixedUpdate()
        {
            if (!ObjectList.Instance.MainManager.CombatIsPaused)
            {
                // A null target means a smash is running, so the boss stays in the idle
                // else-branch below, neither turning nor walking.
                if (m_anim.GetBool("IsAlive") && m_target != null)
                {
                    transform.LookAt(m_target);
                    if (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                    {
                        m_canvasPivot.LookAt(ObjectList.Instance.CombatCamera.transform);
                    }
                    if (ObjectList.Instance.MainManager.CombatIsOn &&
                        !ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                    {
                        // The else-if chain advances at most one stage per tick. A hit from full
                        // health to 20% therefore moves through stages 2, 3 and 4 on three
                        // consecutive ticks.
                        if (m_currentHP <= m_totalHP * 0.75f && m_firstStageOn)
                        {
                            ActivateNextStage(2);
                        }
                        else if (m_currentHP <= m_totalHP * 0.50f && m_secondStageOn)
                        {
                            ActivateNextStage(3);
                        }
                        else if (m_currentHP <= m_totalHP * 0.25f && m_thirdStageOn)
                        {
                            ActivateNextStage(4);
                        }
                        // The boss walks when it is outside smash range, or when it cannot smash
                        // (cooldown or final stage) and is outside melee range. For example, at 6
                        // units with the smash ready it stops and smashes, but at 6 units on
                        // cooldown it keeps walking.
                        if (!IsInSpecialRange(m_target) ||
                            ((!m_canCastSpecialAttack || m_finalStageOn) && !IsInRangeOf(m_target)))
                        {
                            m_agent.destination = m_target.position;
                            m_anim.SetFloat("Speed", 1);
                            m_feetAnim.SetFloat("Speed", 1);
                            m_feetAudioSource.enabled = true;
                            m_agent.isStopped = false;
                            m_pushButton.interactable = false;
                        }
                        else
                        {
                            m_anim.SetFloat("Speed", 0);
                            m_feetAnim.SetFloat("Speed", 0);
                            m_feetAudioSource.enabled = false;
                            m_agent.isStopped = true;
                            // The push button is usable only while the boss is standing in this
                            // branch.
                            m_pushButton.interactable = true;
                            // Before the final stage a ready smash comes first, and a normal
                            // attack needs melee range and a spent cooldown.
                            if (!m_finalStageOn && ObjectList.Instance.Character.IsPlayerAlive)
                            {
                                if (m_canCastSpecialAttack && !m_isAttacking)
                                {
                                    StartCoroutine(GroundSmash());
                                }
                                else if (IsInRangeOf(m_target) && !m_canCastSpecialAttack && !m_isAttacking)
                                {
                                    StartCoroutine(Attack());
                                }
                            }
                            else if (IsInRangeOf(m_target) && !m_isAttacking && ObjectList.Instance.Character.IsPlayerAlive)
                            {
                                m_coroutine = StartCoroutine(Attack());
                            }
                        }
                    }
                    else
                    {
                        // During the boss introduction, or when combat is off, the boss only turns
                        // and holds still.
                        m_anim.SetFloat("Speed", 0);
                        m_feetAnim.SetFloat("Speed", 0);
                        m_feetAudioSource.enabled = false;
                        m_agent.isStopped = true;
                    }
                }
                else
                {
                    m_anim.SetFloat("Speed", 0);
                    m_feetAnim.SetFloat("Speed", 0);
                    m_feetAudioSource.enabled = false;
                    m_agent.isStopped = true;
                }
            }
            else
            {
                m_anim.SetFloat("Speed", 0);
                m_feetAnim.SetFloat("Speed", 0);
                m_feetAudioSource.enabled = false;
                m_agent.isStopped = true;
                return;
            }
        }

        /// <summary>
        /// Stage 1 runs at half speed, stage 2 at three quarters and stage 3 at full speed. Stage 4
        /// keeps the speed but doubles m_animationSpeed. Stages 2 to 4 each hide one armour piece,
        /// and any other value does nothing.
        /// </summary>
        private void ActivateNextStage(int p_nextStage)
        {
            switch (p_nextStage)
            {
                case 1:
                    m_firstStageOn = true;
                    m_agent.speed = m_defaultMovementSpeed * 0.5f;
                    break;
                case 2:
                    m_firstStageOn = false;
                    m_secondStageOn = true;
                    m_agent.speed = m_defaultMovementSpeed * 0.75f;
                    m_bossEquipment[0].SetActive(false);
                    break;
                case 3:
                    m_secondStageOn = false;
                    m_thirdStageOn = true;
                    m_agent.speed = m_defaultMovementSpeed;
                    m_bossEquipment[1].SetActive(false);
                    break;
                case 4:
                    m_thirdStageOn = false;
                    m_finalStageOn = true;
                    m_animationSpeed *= 2;
                    m_bossEquipment[2].SetActive(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The cooldown starts together with the smash and runs alongside its 2.54 s length. The
        /// effect is parented to the boss and destroyed after 2 s.
        /// </summary>
        private IEnumerator GroundSmash()
        {
            m_isAttacking = true;
            m_agent.isStopped = true;            
            m_anim.SetTrigger("SpecialAttack");
            StartCoroutine(SpecialAttackCooldown());
            m_target = null; // So that the player doesn't take damage during the attack
            // The smash effect appears 0.54 s after the animation trigger.
            yield return new WaitForSeconds(0.54f);
            GameObject t_groundSmash = Instantiate(ObjectList.Instance.GroundSmash, transform);
            t_groundSmash.SetActive(true);
            yield return new WaitForSeconds(2.0f);
            Destroy(t_groundSmash);
            m_isAttacking = false;
            // The target returns as ObjectList's Player, not as the result of a new closest-target
            // search.
            m_target = ObjectList.Instance.Player.transform;
            m_agent.isStopped = false;
        }

        private IEnumerator GroundSlam()
        {
            m_isAttacking = true;
            m_anim.SetBool("IsAttacking", m_isAttacking);
            m_agent.isStopped = true;
            // Only slots 0 (damage) and 1 (stun effect) are filled here; the rest stay
            // zero.
            int[] t_attackInfo = new int[7]; // Damage + stun effect
            // Damage is 15% of the player's total hit points, truncated. For example, 150 gives
            // 22.
            t_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.15f);
            t_attackInfo[(int)ATTACKINFO.ATTACKTYPE] = (int)e_DAMAGEEFFECT.STUN;
            m_anim.SetTrigger("VerticalSlashAttack");
            // Each wait reads the current animator state's length, so the collider is live from
            // 25% to 75% of it. For a 2 s state that is from 0.5 s to 1.5 s.
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.25f);
            m_weaponCollider.enabled = true;
            // The info array reaches the weapon object before the weapon can hit.
            m_weaponCollider.gameObject.SendMessage("DamageForNextAttack", t_attackInfo);
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.50f);
            m_weaponCollider.enabled = false;
            m_isAttacking = false;
            m_anim.SetBool("IsAttacking", m_isAttacking);
            m_agent.isStopped = false;
        }

        /// <summary>
        /// Each second while the boss is alive, this counts consecutive seconds with the Player in
        /// range, and leaving range resets the count. On the third in-range second it slams and
        /// starts counting from zero again.
        /// </summary>
        private IEnumerator GroundSlamCycle()
        {
            int t_secondsInRange = 0;
            while (m_anim.GetBool("IsAlive"))
            {
                yield return new WaitForSeconds(1.0f);
                if(IsInRangeOf(ObjectList.Instance.Player.transform))
                {
                    t_secondsInRange += 1;
                    // A strike due while a normal attack or a smash runs waits for a later tick,
                    // so it never overlaps them.
                    if(t_secondsInRange >= 3 && !m_isAttacking)
                    {
                        StartCoroutine(GroundSlam());
                        t_secondsInRange = 0;
                    }
                }
                else
                {
                    t_secondsInRange = 0;
                }
            }
        }

        /// <summary>
        /// The wait is chosen from the stage at the moment the smash starts: 5 s, 3 s or 1 s. With
        /// none of the first three flags set, it does not wait at all.
        /// </summary>
        private IEnumerator SpecialAttackCooldown()
        {
            m_canCastSpecialAttack = false;
            if (m_firstStageOn)
            {
                yield return new WaitForSeconds(5.0f);
            }
            else if (m_secondStageOn)
            {
                yield return new WaitForSeconds(3.0f);
            }
            else if (m_thirdStageOn)
            {
                yield return new WaitForSeconds(1.0f);
            }
            m_canCastSpecialAttack = true;
        }

        private bool IsInSpecialRange(Transform p_target)
        {
            float t_distance = Vector3.Distance(transform.position, p_target.position);
            return t_distance < m_specialRange;
        }
    }
}
