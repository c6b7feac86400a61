/*
 * Drives an enemy gladiator each physics step: it picks a target, walks to it, and once in range
 * either blocks or starts an attack. Which one depends on its behaviour mode, its health and
 * whether the target is attacking. Start wires components by child index, rolls stats and sets the
 * name label. In normal combat it then faces the closest player; in free-for-all it joins the
 * shared survivor list with a random target and a weighted random behaviour. FixedUpdate,
 * CheckIfTargetIsAlive, FindClosestTargetAlive and TakingDamage all rewrite the shared fields
 * m_target, m_targetRef and m_targetAnim. The IsAttacking property lets other gladiators of this
 * type read this one's attack state.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

using GladiatorGame.Manager;

namespace GladiatorGame.AI
{
    public class EliteGladiator : BaseGladiator
    {
        /// <summary>
        /// Set each tick while in range and pushed to the animator's IsBlocking bool. It is cleared
        /// only when the target is seen not attacking, so a block lasts until the target's attack
        /// ends.
        /// </summary>
        bool m_isBlocking;

        /// <summary>
        /// Its IsAlive bool decides between attacking and retargeting. For a player target it is
        /// the character's animator from ObjectList rather than one on the target transform.
        /// </summary>
        Animator m_targetAnim;
        /// <summary>
        /// Set only when the target carries this component. It is not cleared when the target
        /// becomes the player, but FixedUpdate reads it only for non-player targets.
        /// </summary>
        EliteGladiator m_targetRef;

        /// <summary>
        /// Chosen once in Start: AGGRESSIVE outside free-for-all, weighted random inside it. It
        /// controls holding back, blocking and retargeting after a hit.
        /// </summary>
        e_BEHAVIOURS m_behaviour;

        #region Unity's calls

        void Start()
		{
            // The child indexes used below (3 for the feet, 9 for the canvas pivot and its
            // sub-children) must match the prefab hierarchy.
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

            GenerateRandomStats();

            // Read from the agent before AdjustMovementSpeed runs, so it keeps the component's
            // starting speed as the base value.
            m_defaultMovementSpeed = m_agent.speed;
            AdjustMovementSpeed();

            // Integer division: vitality 10, strength 12 and agility 9 give 31 / 4 = 7.
            m_level = (m_vitality + m_strength + m_agility) / 4;

            m_nameText.text = GetRandomName();
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                m_nameText.text += " (Level " + m_level + ")";
            else
                m_nameText.text += " (Niveau " + m_level + ")";

            // Reach for this type. Compare it with the defensive band in FixedUpdate, whose
            // squared threshold of 3.5 is about 1.87 units.
            m_range = 1.75f;

            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);

            m_anim.SetBool("IsInCombat", true);
            m_feetAnim.SetBool("IsInCombat", true);

            if (!ObjectList.Instance.CombatManager.IsFreeForAll)
            {
                // Outside free-for-all the only foe is the closest object tagged Player.
                // m_targetRef stays unset because the player branch of FixedUpdate never reads it.
                m_target = GetClosestTarget("Player").transform;

                m_targetAnim = m_target.GetComponent<Animator>();

                m_behaviour = e_BEHAVIOURS.AGGRESSIVE;
            }
            else
            {
                int randomBehaviour = Random.Range(0, 5); //Chances: 60% getting a BOTH, 20% chances getting a AGGRESSIVE, 20% chances getting a DEFENSIVE

                // Joins the shared list before choosing a target, so the list holds at least this
                // gladiator when StartingRandomTarget indexes it.
                ObjectList.Instance.CombatManager.FreeForAllSurvivors.Add(this.gameObject);
                StartingRandomTarget();

                //Apply types depending on the random included in randomBehaviour:
                if (randomBehaviour < 3)
                    m_behaviour = e_BEHAVIOURS.BOTH;
                else if (randomBehaviour == 3)
                    m_behaviour = e_BEHAVIOURS.AGGRESSIVE;
                else if (randomBehaviour == 4)
                    m_behaviour = e_BEHAVIOURS.DEFENSIVE;
            }

            StartCoroutine(GetEquipmentReferences());
        }

        void FixedUpdate()
        {
            if (!ObjectList.Instance.MainManager.CombatIsPaused)
            {
                if (m_anim.GetBool("IsAlive"))
                {
                    // Turns the body toward the target every step, and turns the name and health
                    // canvas toward the combat camera.
                    this.transform.LookAt(m_target);
                    m_canvasPivot.LookAt(ObjectList.Instance.CombatCamera.transform);

                    if (ObjectList.Instance.MainManager.CombatIsOn)
                    {
                        // The name comparison skips a target that is this gladiator itself. A null
                        // or self target falls through to the idle branch, which retargets only in
                        // free-for-all.
                        if (m_target != null && m_target.name != this.name)
                        {
                            // Chasing happens only while not mid-attack, so an attack already
                            // started runs out even if the target steps away.
                            if (!IsInRangeOf(m_target) && !m_isAttacking)
                            {
                                //If we're defensive, wait for 3 mobs left
                                if(m_behaviour == e_BEHAVIOURS.DEFENSIVE && ObjectList.Instance.CombatManager.FreeForAllSurvivors.Count >= 4)
                                {
                                    // Squared distance avoids a square root: 3.5 is about 1.87
                                    // units. Farther than that, a defensive gladiator looks for a
                                    // closer foe and stands still; at exactly 3.5 neither branch
                                    // runs and the agent keeps its previous movement.
                                    if ((transform.position - m_target.position).sqrMagnitude > 3.5f)
                                    {
                                        FindClosestTargetAlive();

                                        m_anim.SetFloat("Speed", 0f);
                                        m_feetAnim.SetFloat("Speed", 0f);
                                        m_feetAudioSource.enabled = false;
                                        m_agent.isStopped = true;
                                        return;
                                    }
                                    else if((transform.position - m_target.position).sqrMagnitude < 3.5f)
                                    {
                                        // When an enemy comes closer than the threshold, the
                                        // destination is as far again on the side away from the
                                        // target, to back off instead of closing in.
                                        m_agent.destination = transform.position + (transform.position - m_target.position);

                                        m_anim.SetFloat("Speed", 1f);
                                        m_feetAnim.SetFloat("Speed", 1f);
                                        m_feetAudioSource.enabled = true;
                                        m_agent.isStopped = false;
                                    }
                                }
                                else
                                {
                                    // AGGRESSIVE and BOTH gladiators, and DEFENSIVE ones once
                                    // fewer than four survivors remain, run straight at the
                                    // target. They cannot be pushed while moving.
                                    m_agent.destination = m_target.position;

                                    m_anim.SetFloat("Speed", 1f);
                                    m_feetAnim.SetFloat("Speed", 1f);
                                    m_feetAudioSource.enabled = true;
                                    m_agent.isStopped = false;

                                    m_pushButton.interactable = false;
                                }
                            }
                            else if (IsInRangeOf(m_target))
                            {
                                // Within range the agent stops and the animations show standing
                                // still. Attack and block logic decides what happens next.
                                m_agent.isStopped = true;

                                m_anim.SetFloat("Speed", 0f);
                                m_feetAnim.SetFloat("Speed", 0f);
                                m_feetAudioSource.enabled = false;

                                m_pushButton.interactable = true;

                                // The player's attack state comes from the shared Character
                                // object. Another gladiator's attack state comes from its
                                // IsAttacking property through m_targetRef.
                                if (m_target.tag == "Player")
                                {
                                    if (ObjectList.Instance.Character.IsAttacking)
                                    {
                                        if (m_shield.activeInHierarchy)
                                        {
                                            // Blocking needs an active shield. DEFENSIVE always
                                            // blocks an incoming attack, while BOTH blocks only
                                            // below half health, for example under 40 of 80 HP.
                                            // Otherwise, if not already attacking, it
                                            // counterattacks through CheckIfTargetIsAlive.
                                            if (m_behaviour == e_BEHAVIOURS.DEFENSIVE 
                                                || (m_behaviour == e_BEHAVIOURS.BOTH && m_currentHP < m_totalHP * 0.5f))
                                                m_isBlocking = true;
                                            else if (!m_isAttacking)
                                                CheckIfTargetIsAlive();
                                        }
                                        else if (!m_isAttacking)
                                            CheckIfTargetIsAlive();
                                    }
                                    else
                                    {
                                        m_isBlocking = false;

                                        if (!m_isAttacking)
                                            CheckIfTargetIsAlive();
                                    }
                                }
                                else
                                {
                                    if (m_targetRef.IsAttacking)
                                    {
                                        if (m_shield.activeInHierarchy)
                                        {
                                            // Same blocking rule as for the player, applied to a
                                            // gladiator target.
                                            if (m_behaviour == e_BEHAVIOURS.DEFENSIVE 
                                                || (m_behaviour == e_BEHAVIOURS.BOTH && m_currentHP < m_totalHP * 0.5f))
                                                m_isBlocking = true;
                                            else if (!m_isAttacking)
                                                CheckIfTargetIsAlive();
                                        }
                                        else if (!m_isAttacking)
                                            CheckIfTargetIsAlive();
                                    }
                                    else
                                    {
                                        m_isBlocking = false;

                                        if (!m_isAttacking)
                                            CheckIfTargetIsAlive();
                                    }
                                }

                                m_anim.SetBool("IsBlocking", m_isBlocking);
                            }
                            else
                                m_agent.isStopped = true;
                        }
                        else
                        {
                            m_anim.SetFloat("Speed", 0f);
                            m_feetAnim.SetFloat("Speed", 0f);
                            m_feetAudioSource.enabled = false;

                            m_agent.isStopped = true;

                            // In normal combat a missing target leaves this gladiator idle. In
                            // free-for-all it picks the nearest survivor each step until one is
                            // found.
                            if (ObjectList.Instance.CombatManager.IsFreeForAll) //New finding a target for freeforall's survivors
                                FindClosestTargetAlive();
                            else
                                return;
                        }
                    }
                    else //Mob's combat is off
                    {
                        m_anim.SetFloat("Speed", 0f);
                        m_feetAnim.SetFloat("Speed", 0f);
                        m_feetAudioSource.enabled = false;
                        m_agent.isStopped = true;
                    }
                }
                else //Mob is dead
                {
                    m_anim.SetFloat("Speed", 0f);
                    m_feetAnim.SetFloat("Speed", 0f);
                    m_feetAudioSource.enabled = false;
                    m_agent.isStopped = true;
                }
            }
            else //Combat is paused
            { 
                m_agent.isStopped = true;
                return;
            }
        }

        #endregion

        /// <summary>
        /// Picks a random survivor. If the pick is this gladiator (matched by name), it takes a
        /// neighbour instead: the previous entry when the pick is the last index, otherwise the
        /// next. With four entries and a self pick of 3, index 2 is used.
        /// </summary>
        private void StartingRandomTarget()
        {
            int randomNumber = Random.Range(0, ObjectList.Instance.CombatManager.FreeForAllSurvivors.Count);

            if (ObjectList.Instance.CombatManager.FreeForAllSurvivors[randomNumber].name != this.name)
            {
                m_target = ObjectList.Instance.CombatManager.FreeForAllSurvivors[randomNumber].transform;

                // A gladiator target supplies both its component, for its attack state, and its
                // own animator. Anything else is treated as the player and uses the character's
                // animator.
                if(m_target.GetComponent<EliteGladiator>())
                {
                    m_targetRef = m_target.GetComponent<EliteGladiator>();
                    m_targetAnim = m_target.GetComponent<Animator>();
                }
                else
                    m_targetAnim = ObjectList.Instance.Character.Anim;
            }
            else if(randomNumber+1 >= ObjectList.Instance.CombatManager.FreeForAllSurvivors.Count)
            {
                m_target = ObjectList.Instance.CombatManager.FreeForAllSurvivors[randomNumber-1].transform;

                if (m_target.GetComponent<EliteGladiator>())
                {
                    m_targetRef = m_target.GetComponent<EliteGladiator>();
                    m_targetAnim = m_target.GetComponent<Animator>();
                }
                else
                    m_targetAnim = ObjectList.Instance.Character.Anim;
            }
            else
            {
                m_target = ObjectList.Instance.CombatManager.FreeForAllSurvivors[randomNumber+1].transform;

                if (m_target.GetComponent<EliteGladiator>())
                {
                    m_targetRef = m_target.GetComponent<EliteGladiator>();
                    m_targetAnim = m_target.GetComponent<Animator>();
                }
                else
                    m_targetAnim = ObjectList.Instance.Character.Anim;
            }
        }

        /// <summary>
        /// Runs once in range. A living target gets an attack, kept in m_coroutine; if the target
        /// is dead but the player lives, it switches to the closest survivor. When the player is
        /// dead, nothing starts.
        /// </summary>
        private void CheckIfTargetIsAlive()
        {
            if (m_targetAnim.GetBool("IsAlive"))
                m_coroutine = StartCoroutine(Attack());
            else if(ObjectList.Instance.Character.IsPlayerAlive)
                FindClosestTargetAlive();
            else
                return;
        }

        /// <summary>
        /// Linear search for the nearest survivor, starting from child 7 of this object's root as
        /// the first candidate; that candidate stays unless a survivor is strictly closer. Null
        /// entries and any survivor at this exact position are skipped, which excludes this
        /// gladiator. Ties keep the earlier candidate.
        /// </summary>
        private void FindClosestTargetAlive()
        {
            Transform t_closestTarget = this.transform.root.GetChild(7);

            for (int i = 0; i < ObjectList.Instance.CombatManager.FreeForAllSurvivors.Count; i++)
            {
                if (ObjectList.Instance.CombatManager.FreeForAllSurvivors[i] != null)
                {
                    if (Vector3.Distance(this.transform.position, ObjectList.Instance.CombatManager.FreeForAllSurvivors[i].transform.position)
                        < Vector3.Distance(this.transform.position, t_closestTarget.position))
                    {
                        if (ObjectList.Instance.CombatManager.FreeForAllSurvivors[i].transform.position != this.transform.position)
                            t_closestTarget = ObjectList.Instance.CombatManager.FreeForAllSurvivors[i].transform;
                    }
                }
            }

            m_target = t_closestTarget;

            if (m_target.GetComponent<EliteGladiator>())
            {
                m_targetRef = m_target.GetComponent<EliteGladiator>();
                m_targetAnim = m_target.GetComponent<Animator>();
            }
            else
                m_targetAnim = ObjectList.Instance.Character.Anim;
        }

        /// <summary>
        /// After the base damage handling, a free-for-all gladiator that is DEFENSIVE or BOTH turns
        /// to whoever is now nearest, so it may leave its attacker. AGGRESSIVE ones keep their
        /// target.
        /// </summary>
        protected override void TakingDamage(int[]p_attackInfo)
        {
            base.TakingDamage(p_attackInfo);

            if (ObjectList.Instance.CombatManager.IsFreeForAll 
                && m_behaviour != e_BEHAVIOURS.AGGRESSIVE)
                FindClosestTargetAlive();
        }

        #region Properties

        /// <summary>
        /// Read by other elite gladiators through their m_targetRef to decide whether to block.
        /// </summary>
        public bool IsAttacking
        {
            get { return m_isAttacking; }
        }

        public e_BEHAVIOURS Behaviour
        {
            get { return m_behaviour; }
        }

        #endregion
    }
}
