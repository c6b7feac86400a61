/*
 * Drives a boss gladiator that chases the closest "Player"-tagged target, attacks in melee and
 * keeps raising ground spikes at random points across a zone set by one of its child colliders.
 * Start builds a pool of ten spikes, sets stats scaled by earlier wins, enters stage 1 and starts
 * the spike loop. Outside tournaments it also starts a stab cycle that ticks once a second.
 * FixedUpdate advances the stage at 75%, 50% and 25% health, and each stage hides one armour piece
 * and changes the pace. It then either walks to the target or stands and attacks. SpawnSpikes
 * reads the same stage flags, so the spikes come faster as the stages advance.
 */
using GladiatorGame.Manager;
using GladiatorGame.Character;
using GladiatorGame.Others;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace GladiatorGame.AI
{
    public class GroundSpikeChampion : BaseGladiator
    {
        /// <summary>
        /// At most one of these flags is true. After stage 4 all three are false, which SpawnSpikes
        /// reads as its fastest rate.
        /// </summary>
        private bool m_firstStageOn;
        private bool m_secondStageOn;
        private bool m_thirdStageOn;

        /// <summary>
        /// Collider on child 3, the same child as the feet animator. Only its world bounds are
        /// used, as the x and z rectangle where spikes appear.
        /// </summary>
        private Collider m_spawnSpikesZone;
        private List<GameObject> m_bossEquipment = new List<GameObject>();
        /// <summary>
        /// Fixed pool that SpawnSpikes reuses in round-robin order.
        /// </summary>
        private List<GameObject> m_groundSpikes = new List<GameObject>();

        // Use this for initialization
        void Start()
        {
            m_agent = GetComponent<NavMeshAgent>();
            m_anim = GetComponent<Animator>();
            m_feetAnim = transform.GetChild(3).GetComponent<Animator>();
            m_audioSource = GetComponent<AudioSource>();
            m_feetAudioSource = m_feetAnim.gameObject.GetComponent<AudioSource>();
            m_canvasPivot = transform.GetChild(9);
            m_healthBar = m_canvasPivot.GetChild(1).GetChild(0).GetComponent<Image>();
            m_nameText = m_canvasPivot.GetChild(1).GetChild(1).GetComponent<Text>();
            m_damageInfoText = m_canvasPivot.GetChild(0).GetChild(0).GetComponent<Text>();
            m_damageInfoTextDefaultSize = m_damageInfoText.transform.localScale;
            m_pushButton = m_canvasPivot.GetChild(2).GetChild(0).GetComponent<Button>();
            m_spawnSpikesZone = transform.GetChild(3).GetComponent<Collider>();
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                m_nameText.text = "Spikecus, the Painbringer";
            }
            else
            {
                m_nameText.text = "Spikecus, le Cruel";
            }
            // Alive before the stab cycle below starts, as its loop runs only while alive.
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);
            if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
            {
                // Vitality and strength each grow by 4 per earlier win. For example, 1 win gives
                // vitality 79 and strength 29.
                m_vitality = 75 + ObjectList.Instance.MainManager.SecondTournamentWins * 4;
                m_strength = 25 + ObjectList.Instance.MainManager.SecondTournamentWins * 4;
            }
            else
            {
                m_vitality = 75 + ObjectList.Instance.MainManager.SecondCityChampionWins * 4;
                m_strength = 25 + ObjectList.Instance.MainManager.SecondCityChampionWins * 4;
                // The stab cycle starts only here, so it never runs in tournaments.
                StartCoroutine(StingyStabCycle());
            }
            // Ten spikes are created once under the shared parent, and nothing adds more later.
            for (int i = 0; i < 10; i += 1)
            {
                m_groundSpikes.Add(Instantiate(ObjectList.Instance.GroundSpike, ObjectList.Instance.GroundSpikesParent));
            }
            m_agility = 20;
            AdjustVitality();
            AdjustStrength();
            AdjustAgility();
            // Integer quarter of the stats after the Adjust calls. For example, 79 + 29 + 20 = 128
            // gives level 32.
            m_level = (m_vitality + m_strength + m_agility) / 4;
            m_range = 2.0f;
            m_defaultMovementSpeed = m_agent.speed;
            m_target = GetClosestTarget("Player").transform;
            StartCoroutine(GetEquipmentReferences());
            m_bossEquipment.Add(transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_bossEquipment.Add(transform.GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_bossEquipment.Add(transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).gameObject);
            ActivateNextStage(1);
            m_isBoss = true;
            // The spike loop reads the stage flags, so it starts only after stage 1 is set.
            StartCoroutine(SpawnSpikes());
        }

        void FixedUpdate()
        {
            if (!ObjectList.Instance.MainManager.CombatIsPaused)
            {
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
                        // The else-if chain advances at most one stage per tick. After stage 4 no
                        // flag is left, so no branch fires again.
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
                        // With no special range, the boss walks whenever it is outside melee
                        // range. Otherwise it stands still, enables the push button, and attacks
                        // if no attack is running and the player is alive.
                        if (!IsInRangeOf(m_target))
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
                            m_pushButton.interactable = true;
                            if (!m_isAttacking && ObjectList.Instance.Character.IsPlayerAlive)
                            {
                                m_coroutine = StartCoroutine(Attack());
                            }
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
                // Stage 4 sets no flag of its own, so all three flags end false. It doubles
                // m_animationSpeed and hides the last armour piece.
                case 4:
                    m_thirdStageOn = false;
                    m_animationSpeed *= 2;
                    m_bossEquipment[2].SetActive(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After an opening 5 s delay, each pass picks a random x and z inside the zone bounds at
        /// height 0 and moves the next pooled spike there. It then waits 2.5, 1.0, 0.5 or 0.4 s
        /// depending on the stage, shows the spike and starts its DeactivateSpike routine.
        /// </summary>
        private IEnumerator SpawnSpikes()
        {
            int t_spikeIndex = 0;
            float t_randomPosX = 0;
            float t_randomPosZ = 0;
            yield return new WaitForSeconds(5.0f);
            while (m_anim.GetBool("IsAlive"))
            {
                t_randomPosX = Random.Range(m_spawnSpikesZone.bounds.min.x,
                                            m_spawnSpikesZone.bounds.max.x);
                t_randomPosZ = Random.Range(m_spawnSpikesZone.bounds.min.z,
                                            m_spawnSpikesZone.bounds.max.z);
                // The spike moves before the wait and is shown only after it.
                m_groundSpikes[t_spikeIndex].transform.position = new Vector3(t_randomPosX,
                                                                        0,
                                                                        t_randomPosZ);
                if (m_firstStageOn)
                {
                    yield return new WaitForSeconds(2.5f);
                }
                else if (m_secondStageOn)
                {
                    yield return new WaitForSeconds(1.0f);
                }
                else if (m_thirdStageOn)
                {
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {
                    yield return new WaitForSeconds(0.4f);
                }
                m_groundSpikes[t_spikeIndex].SetActive(true);
                // StartCoroutine is called on this boss, so the routine runs on this component and
                // not on the spike.
                StartCoroutine(m_groundSpikes[t_spikeIndex].transform.GetChild(0).GetChild(1).GetComponent<GroundSpike>().DeactivateSpike());
                t_spikeIndex += 1;
                // The index wraps after the last spike: 9 becomes 10, which equals Count, and
                // resets to 0. Each spike is therefore reused every ten spawns, about every 4 s at
                // the 0.4 s rate.
                if(t_spikeIndex == m_groundSpikes.Count)
                {
                    t_spikeIndex = 0;
                }
            }
        }

        private IEnumerator StingyStab()
        {
            m_isAttacking = true;
            m_anim.SetBool("IsAttacking", m_isAttacking);
            m_agent.isStopped = true;
            int[] t_attackInfo = new int[7]; // Damage + stun effect
            // Damage is 15% of the player's total hit points, truncated. For example, 200 gives
            // 30.
            t_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.15f);
            t_attackInfo[(int)ATTACKINFO.ATTACKTYPE] = (int)e_DAMAGEEFFECT.STUN;
            m_anim.SetTrigger("PokeAttack");
            // The collider is live from 25% to 75% of the current animator state's length, read at
            // each wait. For a 2 s state that is from 0.5 s to 1.5 s.
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.25f);
            m_weaponCollider.enabled = true;
            m_weaponCollider.gameObject.SendMessage("DamageForNextAttack", t_attackInfo);
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.50f);
            m_weaponCollider.enabled = false;
            m_isAttacking = false;
            m_anim.SetBool("IsAttacking", m_isAttacking);
            m_agent.isStopped = false;
        }

        /// <summary>
        /// Counts consecutive seconds with the Player in range, and leaving range resets the count.
        /// On the third such second with no attack running, it stabs and starts counting from zero
        /// again.
        /// </summary>
        private IEnumerator StingyStabCycle()
        {
            int t_secondsInRange = 0;
            while (m_anim.GetBool("IsAlive"))
            {
                yield return new WaitForSeconds(1.0f);
                if(IsInRangeOf(ObjectList.Instance.Player.transform))
                {
                    t_secondsInRange += 1;
                    // A stab due while a regular attack runs waits for a later tick, so it never
                    // overlaps it.
                    if(t_secondsInRange >= 3 && !m_isAttacking)
                    {
                        StartCoroutine(StingyStab());
                        t_secondsInRange = 0;
                    }
                }
                else
                {
                    t_secondsInRange = 0;
                }
            }
        }
    }
}
