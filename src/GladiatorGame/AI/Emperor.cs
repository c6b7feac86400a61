/*
 * Runs the final boss: it chases and attacks the player while its health drives a four-stage
 * sequence. Start sets stats from the win count of the current combat type, collects three
 * equipment objects by child path and launches stage 1; outside tournaments it also runs a
 * periodic stun slash. Each physics step, FixedUpdate checks health thresholds and starts
 * ActivateNextStage. Each stage spawns or revives the shadow gladiator and spearman, hides one
 * equipment piece and changes speed. The last stage runs AbsorbShadows, during which
 * m_isWalkingToMiddle makes FixedUpdate walk the boss to the Arenas[2] object instead of fighting.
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
    public class Emperor : BaseGladiator
    {
        /// <summary>
        /// Exactly one of these flags is true while stages 1 to 3 run, and each is cleared as the
        /// next stage starts. So every threshold in FixedUpdate fires only once, and after stage 4
        /// all three are false.
        /// </summary>
        bool m_firstStageOn = false;
        bool m_secondStageOn = false;
        bool m_thirdStageOn = false;

        /// <summary>
        /// True for one second after a stage starts, which keeps FixedUpdate from starting
        /// overlapping stage changes.
        /// </summary>
        bool m_isSwitchingStage = false;
        /// <summary>
        /// While true, FixedUpdate skips combat and walks toward the Arenas[2] object. It is
        /// honoured even while combat is paused.
        /// </summary>
        bool m_isWalkingToMiddle = false;

        /// <summary>
        /// Filled by child path in Start. Stages 2, 3 and 4 hide indexes 2, 1 and 0 in turn.
        /// </summary>
        List<GameObject> m_bossEquipment = new List<GameObject>();

        /// <summary>
        /// Each shadow has one cached particle child. Whether that child is active decides if a
        /// stage revives the shadow or AbsorbShadows consumes it.
        /// </summary>
        GameObject m_shadowGladiator;
        GameObject m_shadowGladiatorParticles;

        GameObject m_shadowSpearman;
        GameObject m_shadowSpearmanParticles;

        #region Unity's calls

        void Start()
		{
            /*******************    Base start    *******************/
            m_agent = GetComponent<NavMeshAgent>();
            m_anim = GetComponent<Animator>();
            m_feetAnim = this.transform.GetChild(3).GetComponent<Animator>();
            m_audioSource = GetComponent<AudioSource>();
            m_feetAudioSource = m_feetAnim.gameObject.GetComponent<AudioSource>();
            m_canvasPivot = this.transform.GetChild(9);
            m_healthBar = m_canvasPivot.GetChild(1).GetChild(0).GetComponent<Image>();
            m_nameText = m_canvasPivot.GetChild(1).GetChild(1).GetComponent<Text>();
            m_damageInfoText = m_canvasPivot.GetChild(0).GetChild(0).GetComponent<Text>();
            m_damageInfoTextDefaultSize = m_damageInfoText.transform.localScale;
            m_pushButton = m_canvasPivot.GetChild(2).GetChild(0).GetComponent<Button>();
            /*******************    Base end    *******************/

            if(ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                m_nameText.text = "Bubble, the Emperor";
            else
                m_nameText.text = "Bubble, l'Emperor";

            // Alive before the stun cycle below starts, as its loop runs only while alive.
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);

            // Vitality and strength grow by 4 per win of the matching kind; with 3 wins that is
            // 112 and 52. The stun slash cycle runs only outside tournaments.
            if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
            {
                m_vitality = (ObjectList.Instance.MainManager.ThirdTournamentWins * 4) + 100;
                m_strength = (ObjectList.Instance.MainManager.ThirdTournamentWins * 4) + 40;
            }
            else
            {
                m_vitality = (ObjectList.Instance.MainManager.ThirdCityChampionWins * 4) + 100;
                m_strength = (ObjectList.Instance.MainManager.ThirdCityChampionWins * 4) + 40;

                StartCoroutine(StunSlashCycle());
            }

            m_agility = 30;
            AdjustVitality();
            AdjustStrength();
            AdjustAgility();

            // Integer division: with raw values 112, 52 and 30, the sum 194 / 4 is 48.
            m_level = (m_vitality + m_strength + m_agility) / 4;

            m_range = 2f;
            // Read before any stage scales the agent speed, so every stage multiplies this base
            // value rather than the previous stage's speed.
            m_defaultMovementSpeed = m_agent.speed;

            m_target = GetClosestTarget("Player").transform;

            StartCoroutine(GetEquipmentReferences());

            // These child paths must match the boss prefab. Their order sets which piece each
            // stage hides.
            m_bossEquipment.Add(transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_bossEquipment.Add(transform.GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_bossEquipment.Add(transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).gameObject);

            // Starts at once: it halves speed and spawns the shadow gladiator, after the intro
            // wait if the boss is being introduced.
            StartCoroutine(ActivateNextStage(1));

            m_isBoss = true;
        }

        void FixedUpdate()
        {
            // The walking branch below is tested apart from the pause, so the walk continues while
            // combat is paused.
            if (!ObjectList.Instance.MainManager.CombatIsPaused
                && !m_isWalkingToMiddle)
            {
                if (m_anim.GetBool("IsAlive") && m_target != null)
                {
                    this.transform.LookAt(m_target);
                    // During the boss introduction the label is not turned toward the combat
                    // camera, and the combat block below is skipped.
                    if(!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                        m_canvasPivot.LookAt(ObjectList.Instance.CombatCamera.transform);

                    if (ObjectList.Instance.MainManager.CombatIsOn && !ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                    {
                        // Thresholds are checked each step before moving. With 200 total HP, stage
                        // 2 starts at 150 or less, stage 3 at 100 and stage 4 at 50. The stage
                        // coroutine sets its flags before its first yield, so the same stage is
                        // not started again next step.
                        if (m_currentHP <= m_totalHP * 0.75f && m_firstStageOn && !m_isSwitchingStage)
                            StartCoroutine(ActivateNextStage(2));
                        else if (m_currentHP <= m_totalHP * 0.5f && m_secondStageOn && !m_isSwitchingStage)
                            StartCoroutine(ActivateNextStage(3));
                        else if (m_currentHP <= m_totalHP * 0.25f && m_thirdStageOn && !m_isSwitchingStage)
                            StartCoroutine(ActivateNextStage(4));

                        if (!IsInRangeOf(m_target))
                        {
                            m_agent.destination = m_target.position;

                            m_anim.SetFloat("Speed", 1f);
                            m_feetAnim.SetFloat("Speed", 1f);
                            m_feetAudioSource.enabled = true;
                            m_agent.isStopped = false;

                            m_pushButton.interactable = false;
                        }
                        else
                        {
                            m_anim.SetFloat("Speed", 0f);
                            m_feetAnim.SetFloat("Speed", 0f);
                            m_feetAudioSource.enabled = false;
                            m_agent.isStopped = true;

                            m_pushButton.interactable = true;

                            // An attack starts only when none is running and the player lives.
                            // This boss never retargets.
                            if (!m_isAttacking)
                            {
                                if (ObjectList.Instance.Character.IsPlayerAlive)
                                    m_coroutine = StartCoroutine(Attack());
                            }
                        }
                    }
                    else
                    {
                        m_anim.SetFloat("Speed", 0f);
                        m_feetAnim.SetFloat("Speed", 0f);
                        m_feetAudioSource.enabled = false;
                        m_agent.isStopped = true;
                    }
                }
                else
                {
                    m_anim.SetFloat("Speed", 0f);
                    m_feetAnim.SetFloat("Speed", 0f);
                    m_feetAudioSource.enabled = false;
                    m_agent.isStopped = true;
                }
            }
            else if(m_isWalkingToMiddle)
            {
                // Walks until within √3, about 1.73 units, of the Arenas[2] object, then stands.
                if((this.transform.position - ObjectList.Instance.Arenas[2].transform.position).sqrMagnitude > 3f)
                {
                    m_anim.SetFloat("Speed", 1f);
                    m_feetAnim.SetFloat("Speed", 1f);
                    m_feetAudioSource.enabled = true;
                    m_agent.isStopped = false;

                    m_agent.destination = ObjectList.Instance.Arenas[2].transform.position;
                }
                else
                {
                    m_anim.SetFloat("Speed", 0f);
                    m_feetAnim.SetFloat("Speed", 0f);
                    m_feetAudioSource.enabled = false;
                    m_agent.isStopped = true;
                }
            }
            else
            {
                m_anim.SetFloat("Speed", 0f);
                m_feetAnim.SetFloat("Speed", 0f);
                m_feetAudioSource.enabled = false;
                m_agent.isStopped = true;
                return;
            }
        }
         
        #endregion

        /// <summary>
        /// Applies one stage's changes, then holds m_isSwitchingStage for one second. Speed is a
        /// share of the starting speed: with 4, stage 1 gives 2, stage 3 gives 3 and stage 4
        /// restores 4. Other numbers only hold the flag.
        /// </summary>
        private IEnumerator ActivateNextStage(int p_nextStage)
        {
            m_isSwitchingStage = true;

            switch (p_nextStage)
            {
                case 1: //1st
                    m_firstStageOn = true;
                    m_agent.speed = m_defaultMovementSpeed * 0.5f;

                    StartCoroutine(SpawnShadow(0));
                    break;
                case 2: //2nd
                    m_firstStageOn = false;
                    m_secondStageOn = true;

                    StartCoroutine(SpawnShadow(1));

                    // A shadow is revived only if it exists and its particle child is inactive.
                    if (m_shadowGladiatorParticles != null && m_shadowGladiator != null && !m_shadowGladiatorParticles.activeInHierarchy)
                            ReviveShadow(0);

                    m_bossEquipment[2].SetActive(false);
                    break;
                case 3: //3rd
                    m_secondStageOn = false;
                    m_thirdStageOn = true;

                    if(m_shadowGladiatorParticles != null && m_shadowGladiator != null && !m_shadowGladiatorParticles.activeInHierarchy)
                        ReviveShadow(0);

                    if(m_shadowSpearmanParticles != null && m_shadowSpearman != null && !m_shadowSpearmanParticles.activeInHierarchy)
                        ReviveShadow(1);

                    m_bossEquipment[1].SetActive(false);
                    m_agent.speed = m_defaultMovementSpeed * 0.75f;
                    break;
                case 4: //4th
                    m_thirdStageOn = false;

                    // AbsorbShadows runs alongside; this coroutine does not wait for it.
                    StartCoroutine(AbsorbShadows());

                    m_bossEquipment[0].SetActive(false);

                    m_agent.speed = m_defaultMovementSpeed;
                    break;
                default:
                    break;
            }

            yield return new WaitForSeconds(1f);

            m_isSwitchingStage = false;
        }

        /// <summary>
        /// The character receives EndGameEvent at the start and at the end. After the
        /// special-attack wind-up, each shadow whose particle child is active is sent its own total
        /// HP as damage. For each shadow absorbed, the boss gains a quarter of its damage and a
        /// quarter of its total HP, so damage 40 becomes 50, then 62 with two shadows.
        /// </summary>
        private IEnumerator AbsorbShadows()
        {
            m_isWalkingToMiddle = true;
            ObjectList.Instance.Character.SendMessage("EndGameEvent");

            yield return new WaitForSeconds(2f);

            m_anim.SetTrigger("SpecialAttack");

            yield return new WaitForSeconds(0.54f);

            // Only index 0 is filled, with the shadow's total HP; the other six entries stay zero.
            int[] t_attackInfo = new int[7];

            if (m_shadowGladiatorParticles.activeInHierarchy && m_shadowGladiator != null)
            {
                t_attackInfo[0] = m_shadowGladiator.GetComponent<SemiChampion>().TotalHP;
                m_shadowGladiator.SendMessage("TakingDamage", t_attackInfo);

                m_shadowGladiator.SendMessage("TakingDamage", t_attackInfo);

                m_damage += (int)(m_damage * 0.25f);
                // Healing is a quarter of total HP, not of current HP: 200 total adds 50.
                m_currentHP += (int)(m_totalHP * 0.25f);

                // The particle object becomes a child of the boss at its position.
                m_shadowGladiatorParticles.transform.parent = this.transform;
                m_shadowGladiatorParticles.transform.position = this.transform.position;
                m_shadowGladiatorParticles.SetActive(true);
            }

            if (m_shadowSpearmanParticles.activeInHierarchy && m_shadowSpearman != null)
            {
                t_attackInfo[0] = m_shadowSpearman.GetComponent<SemiChampion>().TotalHP;
                m_shadowSpearman.SendMessage("TakingDamage", t_attackInfo);

                // The second hit goes to the spearman too, as both hits above go to the gladiator.
                m_shadowSpearman.SendMessage("TakingDamage", t_attackInfo);

                m_damage += (int)(m_damage * 0.25f);
                m_currentHP += (int)(m_totalHP * 0.25f);

                m_shadowSpearmanParticles.transform.parent = this.transform;
                m_shadowSpearmanParticles.transform.position = this.transform.position;
                m_shadowSpearmanParticles.SetActive(true);
            }

            // The fill is recomputed once, after both absorptions.
            m_healthBar.fillAmount = (float)m_currentHP / (float)m_totalHP;

            yield return new WaitForSeconds(1f);

            ObjectList.Instance.Character.SendMessage("EndGameEvent");
            m_isWalkingToMiddle = false;
        }

        /// <summary>
        /// Spawns one shadow: 0 for the gladiator, anything else for the spearman. During the 0.54
        /// s wind-up the agent is stopped and m_isAttacking stays true, so FixedUpdate starts no
        /// normal attack. The shadow comes from the WavesMobPooler prefab under GroundSpikesParent,
        /// with its particle child cached by index.
        /// </summary>
        private IEnumerator SpawnShadow(int p_shadow)
        {
            if(p_shadow == 0)
            {
                // Only the first shadow waits out the six-second boss introduction.
                if (ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                    yield return new WaitForSeconds(6f);

                m_isAttacking = true;
                m_agent.isStopped = true;

                m_anim.SetTrigger("SpecialAttack");

                yield return new WaitForSeconds(0.54f);

                m_shadowGladiator = Instantiate(ObjectList.Instance.WavesMobPooler.m_shadowGladiator, this.transform.position, this.transform.rotation
                    , ObjectList.Instance.GroundSpikesParent);
                m_shadowGladiator.name = "ShadowGladiator";
                m_shadowGladiatorParticles = m_shadowGladiator.transform.GetChild(14).gameObject;

                m_isAttacking = false;
                m_agent.isStopped = false;
            }
            else
            {
                m_isAttacking = true;
                m_agent.isStopped = true;

                m_anim.SetTrigger("SpecialAttack");

                yield return new WaitForSeconds(0.54f);

                // The spearman appears offset by half a unit on x and y from the boss.
                m_shadowSpearman = Instantiate(ObjectList.Instance.WavesMobPooler.m_shadowSpearman, this.transform.position + new Vector3(-0.5f, -0.5f, 0f), this.transform.rotation
                    , ObjectList.Instance.GroundSpikesParent);
                m_shadowSpearman.name = "ShadowSpearman";
                m_shadowSpearmanParticles = m_shadowSpearman.transform.GetChild(15).gameObject;

                m_isAttacking = false;
                m_agent.isStopped = false;
            }
        }

        /// <summary>
        /// Re-enables the SemiChampion component, sends the ReviveShadow message and reactivates
        /// the particle child. It relies on the shadow and particle references set by SpawnShadow.
        /// </summary>
        private void ReviveShadow(int p_shadow) //0 = gladiator, 1 = spearman
        {
            if (p_shadow == 0)
            {
                m_shadowGladiator.GetComponent<SemiChampion>().enabled = true;
                m_shadowGladiator.SendMessage("ReviveShadow");
                m_shadowGladiatorParticles.SetActive(true);
            }
            else
            {
                m_shadowSpearman.GetComponent<SemiChampion>().enabled = true;
                m_shadowSpearman.SendMessage("ReviveShadow");
                m_shadowSpearmanParticles.SetActive(true);
            }
        }

        /// <summary>
        /// One stunning hit worth 15 percent of the player's total hit points, for example 30 of
        /// 200. The weapon collider is armed a quarter of the current animator state's length after
        /// the trigger and disarmed after a further half. m_isAttacking blocks other attacks for
        /// that time.
        /// </summary>
        private IEnumerator StunSlash()
        {
            m_isAttacking = true;
            m_anim.SetBool("IsAttacking", m_isAttacking);

            m_agent.isStopped = true;

            int[] t_attackInfo = new int[7];
            t_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.15f);
            t_attackInfo[(int)ATTACKINFO.ATTACKTYPE] = (int)e_DAMAGEEFFECT.STUN;

            m_anim.SetTrigger("SlashAttack");

            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.25f);

            m_weaponCollider.enabled = true;
            // The collider object receives the damage and type before it can hit.
            m_weaponCollider.gameObject.SendMessage("DamageForNextAttack", t_attackInfo);

            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.5f);

            m_weaponCollider.enabled = false;
            m_isAttacking = false;
            m_anim.SetBool("IsAttacking", m_isAttacking);

            m_agent.isStopped = false;
        }

        /// <summary>
        /// Each second, counts consecutive seconds the player is within reach. On the third, with
        /// no attack running, it fires StunSlash and restarts the count. Leaving range resets the
        /// count, so in range at ticks 1 and 2 but out at 3 means three more in-range ticks are
        /// needed.
        /// </summary>
        private IEnumerator StunSlashCycle()
        {
            int t_secondsInRange = 0;

            // Ends once the boss dies, since IsAlive is checked once per loop.
            while (m_anim.GetBool("IsAlive"))
            {
                yield return new WaitForSeconds(1f);

                if (IsInRangeOf(ObjectList.Instance.Player.transform))
                {
                    t_secondsInRange++;
                    // A slash due while another attack runs waits for a later tick.
                    if (t_secondsInRange >= 3 && !m_isAttacking)
                    {
                        StartCoroutine(StunSlash());
                        t_secondsInRange = 0;
                    }
                }
                else
                    t_secondsInRange = 0;
            }
        }
    }
}
