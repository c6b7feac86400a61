/*
 * Controls the tutorial opponent. Start wires the same child-indexed UI and animation parts as the
 * boss, sets fixed low stats with halved HP and a localized name showing the level, and moves it
 * to the first arena when the tutorial fight stage is 0. FixedUpdate always faces the target,
 * chases it when out of range, and starts the base Attack coroutine only past stage 1 while no
 * instruction is being read.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using GladiatorGame.Manager;

namespace GladiatorGame.AI
{
    public class TutorialGladiator : BaseGladiator
    {
        private void Start()
        {
            // Initializing References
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

            // Starting position if it starts when the combat begins
            if(ObjectList.Instance.TutorialManager.FightStage == 0)
                transform.position = ObjectList.Instance.Arenas[0].transform.position;

            
            // Fixed stats, independent of progress.
            m_vitality = 4;
            m_strength = 1;
            m_agility = 1;
            AdjustVitality();
            AdjustStrength();
            AdjustAgility();
            // Integer division of the adjusted sum; for example, a sum of 9 gives level 2.
            m_level = (m_vitality + m_strength + m_agility) / 4;

            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                m_nameText.text = "Tutorial Gladiator";
                m_nameText.text += " (Level " + m_level + ")";
            }
            else
            {
                m_nameText.text = "Gladiateur du Tutoriel";
                m_nameText.text += " (Niveau " + m_level + ")";
            }


            // A shorter reach than the boss's 2.
            m_range = 1.75f;
            // Captures the agent's speed before AdjustMovementSpeed runs.
            m_defaultMovementSpeed = m_agent.speed;
            AdjustMovementSpeed();
            // Halves the total as it stands after AdjustVitality, using integer division (25
            // becomes 12), then starts at full health.
            m_totalHP = m_totalHP / 2;
            m_currentHP = m_totalHP;
            m_isAlive = true;
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);
            m_target = GetClosestTarget("Player").transform;
            StartCoroutine(GetEquipmentReferences());
        }

        private void FixedUpdate()
        {
            // Unlike the boss, only the pause flag gates behaviour here, not whether the player
            // character can move.
            if (!ObjectList.Instance.MainManager.CombatIsPaused)
            {
                // If alive...
                if (m_anim.GetBool("IsAlive") && m_target != null)
                {
                    // Constant LookAt
                    transform.LookAt(m_target);
                    // LookAt Camera
                    m_canvasPivot.LookAt(ObjectList.Instance.CombatCamera.transform);

                    // If the combat is on...
                    if (ObjectList.Instance.MainManager.CombatIsOn && !ObjectList.Instance.TutorialManager.IsReadingInstruction && ObjectList.Instance.TutorialManager.FightStage != 1)
                    {
                        // If target is not in range, move to him
                        if (!IsInRangeOf(m_target) && !m_isAttacking)
                        {
                            // Movement needs combat on, no instruction showing and a stage other
                            // than 1, so in stage 1 the gladiator stands still but keeps facing
                            // the player.
                            m_agent.destination = m_target.position;
                            m_anim.SetFloat("Speed", 1f);
                            m_feetAnim.SetFloat("Speed", 1f);
                            m_feetAudioSource.enabled = true;
                            m_agent.isStopped = false;
                            m_pushButton.interactable = false;
                        }
                        // If target is in range
                        else
                        {
                            m_anim.SetFloat("Speed", 0f);
                            m_feetAnim.SetFloat("Speed", 0f);
                            m_feetAudioSource.enabled = false;
                            m_agent.isStopped = true;
                            // In stage 0 it approaches but never attacks; attacks need stage 2 or
                            // above and a living player.
                            m_pushButton.interactable = true;

                            // If not attacking, the player is still alive and the tutorial is past that stage, then attack.
                            if (!m_isAttacking && ObjectList.Instance.Character.IsPlayerAlive && ObjectList.Instance.TutorialManager.FightStage > 1)
                                m_coroutine = StartCoroutine(Attack());
                        }
                    }
                    // If combat not on...
                    else
                    {
                        m_anim.SetFloat("Speed", 0f);
                        m_feetAnim.SetFloat("Speed", 0f);
                        m_feetAudioSource.enabled = false;
                        m_agent.isStopped = true;
                    }
                }
                // Dead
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
    }
}
