/*
 * Drives the player's fighter. Joystick input becomes Rigidbody velocity and animator speed, and
 * button presses start attack coroutines that fill a seven-slot int array and pass it to the
 * weapon by SendMessage. Incoming attack arrays go to the shield, helmet, back gear or health.
 * StaminaHandler runs tiredness and delayed regeneration on each _FixedUpdate call, while stat,
 * talent, potion and load methods rewrite the inherited stat fields and refresh the sliders.
 * Shared flags such as m_isAttacking, m_canMove, m_isUsingSpecialAttack and m_isAlive gate input.
 * _StartCharacter or ReviveCharacter, then UpdateWeaponReferences, must run before input arrives,
 * because they cache the components the rest reads.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using DigitalRubyShared;
using System.Collections;
using UnityEngine;

namespace GladiatorGame.Character
{
    /// <summary>
    /// Unity adds a Rigidbody whenever this component is added, so the
    /// GetComponent&lt;Rigidbody&gt; calls below always find one. The Animator and AudioSource they
    /// also fetch have no such guarantee.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class Character : StatsManager
    {
        #region Variables

        private int m_clockPosition;
        private string m_name;
        /// <summary>
        /// Whole-number percentage of current over total HP, truncated toward zero; for example 37
        /// of 120 HP gives 30. It is recomputed after every HP change and written to the UI text on
        /// each _FixedUpdate call.
        /// </summary>
        private int m_healthPercentage;
        /// <summary>
        /// Compared against a roll of Random.Range(0, 100), which yields 0 to 99. A roll is
        /// critical when it is less than or equal to this value, so a value of 10 lets rolls 0
        /// through 10 pass.
        /// </summary>
        private int m_criticalChance;
        /// <summary>
        /// Percentage of the damage value passed to LifeStealEvent that is returned as HP.
        /// </summary>
        private int m_lifeSteal;
        /// <summary>
        /// Percent added to stab damage for the gladiator and to slash damage for the other class;
        /// UpgradeTalent raises it by 2 per point.
        /// </summary>
        private int m_stabBonusDamage;
        private int m_slashThrowBonusDamage;
        private int m_dodgeChance;
        /// <summary>
        /// UpgradeTalent raises it and ResetTalents clears it, but this class only stores it and
        /// exposes it through ThornDamage; no damage formula here reads it.
        /// </summary>
        private int m_thornDamage;
        private int m_armorBonusDamage;
        private int m_halfLifeBonusDamage;
        /// <summary>
        /// These three upgrades act as on/off values: UpgradeTalent sets them to 1, ResetTalents to
        /// 0, and the code tests them with &gt; 0 or == 1.
        /// </summary>
        private int m_slashThrowUpgrade;
        private int m_stabUpgrade;
        private int m_specialAttackUpgrade;
        private int m_talentPointsSpent;
        /// <summary>
        /// Counts 0 to 3, one icon per stack; a fourth increment in UpdateStabStacks drops it back
        /// to 0.
        /// </summary>
        private int m_stabStacks;
        /// <summary>
        /// Coroutines and callbacks share these flags: m_isAttacking blocks new actions and stamina
        /// regeneration, m_canMove and m_isUsingSpecialAttack gate movement and buttons, and
        /// m_isAlive gates input, stamina handling and damage.
        /// </summary>
        private bool m_isAttacking = false, m_isPreparingToRecover = false, m_isRecovering = false, m_isTired = false,
            m_isAlive = false, m_canMove, m_canBackslash = false, m_isInBoost = false,
            m_isUsingSpecialAttack, m_isPreparingThrow, m_hasWeapon, m_halfLifeBonusEnabled, m_hasTarget;

        private Animator m_anim;
        private Animator m_feetAnim;
        private Rigidbody m_rBody;
        private Rigidbody m_weaponRBody;
        private AudioSource m_audioSource, m_feetAudioSource;
        private Collider m_weaponCollider;
        private GameObject m_shield;
        /// <summary>
        /// Child object switched on at combat start when auto-targeting is enabled and switched off
        /// at combat end.
        /// </summary>
        private GameObject m_autoTargetGameObject;
        /// <summary>
        /// Set from outside through AutoTarget; JoystickExecuted turns the character toward it with
        /// LookAt whenever auto-targeting is on and HasTarget is true.
        /// </summary>
        private Transform m_autoTarget;
        private e_WEAPONSUBTYPE m_weaponSubType;
        /// <summary>
        /// Kept so they can be stopped: PickupSpear cancels the pending auto pickup, and
        /// UpdateStabStacks restarts the stack timer.
        /// </summary>
        private Coroutine m_autoPickupCoroutine, m_stabStacksCoroutine;

        public string Name { get { return m_name; } }
        public int CriticalChance { get { return m_criticalChance; } }
        public int LifeSteal { get { return m_lifeSteal; } }
        public int StabBonusDamage { get { return m_stabBonusDamage; } }
        public int SlashThrowBonusDamage { get { return m_slashThrowBonusDamage; } }
        public int DodgeChance { get { return m_dodgeChance; } }
        public int ThornDamage { get { return m_thornDamage; } }
        public int ArmorBonusDamage { get { return m_armorBonusDamage; } }
        public int HalfLifeBonusDamage { get { return m_halfLifeBonusDamage; } }
        public int SlashThrowUpgrade { get { return m_slashThrowUpgrade; } }
        public int StabUpgrade { get { return m_stabUpgrade; } }
        public int SpecialAttackUpgrade { get { return m_specialAttackUpgrade; } }
        public int TalentPointsSpent { get { return m_talentPointsSpent; } }
        public int StabStacks { get { return m_stabStacks; } }
        public bool IsPlayerAlive { get { return m_isAlive; } }
        public bool IsAttacking { get { return m_isAttacking; } }
        public bool IsUsingSpecialAttack { get { return m_isUsingSpecialAttack; } }
        public bool IsTired { get { return m_isTired; } }
        public bool CanMove { get { return m_canMove; } }
        /// <summary>
        /// Set from outside; JoystickExecuted reads it to choose between facing the movement
        /// direction and facing AutoTarget.
        /// </summary>
        public bool HasTarget
        {
            get { return m_hasTarget; }
            set { m_hasTarget = value; }
        }
        public Animator Anim { get { return m_anim; } }
        public Rigidbody RBody { get { return m_rBody; } }
        public Rigidbody WeaponRBody { get { return m_weaponRBody; } }
        public AudioSource AudioSource { get { return m_audioSource; } }
        public AudioSource FeetAudioSource { get { return m_feetAudioSource; } }
        public Collider WeaponCollider { get { return m_weaponCollider; } }
        public Transform AutoTarget
        {
            get { return m_autoTarget; }
            set { m_autoTarget = value; }
        }
        public e_WEAPONSUBTYPE WeaponSubType { get { return m_weaponSubType; } }

        #endregion

        #region Main methods

        /// <summary>
        /// Caches the body's components, takes over the joystick callback and marks the character
        /// alive. Every later method reads these cached references, so this (or ReviveCharacter)
        /// has to run first.
        /// </summary>
        public void _StartCharacter()
        {
            m_rBody = GetComponent<Rigidbody>();
            m_anim = GetComponent<Animator>();
            // GetChild uses positions from the BODYPARTS enum, so the hierarchy order under this
            // object must match those values.
            m_feetAnim = transform.GetChild((int)BODYPARTS.FEET).GetComponent<Animator>();
            m_audioSource = GetComponent<AudioSource>();
            m_feetAudioSource = m_feetAnim.gameObject.GetComponent<AudioSource>();
            m_autoTargetGameObject = transform.GetChild((int)BODYPARTS.AUTOTARGET).gameObject;

            // Plain assignment rather than +=, so this replaces whatever handler the joystick had;
            // ReviveCharacter rebinds it the same way.
            ObjectList.Instance.Joystick.JoystickExecuted = JoystickExecuted;

            m_defaultMovementSpeed = 4.25f;

            // All four stats at zero means none were set, so a fresh character gets 4 in each. If
            // UpdateCharacterStats already loaded any nonzero value, these defaults are skipped.
            if (m_vitality == 0 && m_endurance == 0 && m_strength == 0 && m_agility == 0)
            {
                m_vitality = 4;
                m_endurance = 4;
                m_strength = 4;
                m_agility = 4;

                AdjustVitality();
                AdjustEndurance();
                AdjustStrength();
                AdjustAgility();
                AdjustMovementSpeed();
            }

            // The float casts keep the ratio from being an integer division: 90 / 120 as ints
            // gives 0, whereas 90f / 120f * 100 gives 75.
            m_healthPercentage = (int)((float)m_currentHP /
                (float)m_totalHP * 100.0f);

            m_isAlive = true;
            m_canMove = true;
            m_hasWeapon = true;

            m_anim.SetBool("IsAlive", m_isAlive);
            m_feetAnim.SetBool("IsAlive", m_isAlive);
        }

        /// <summary>
        /// Pushes HP and stamina to the sliders and texts, advances stamina state, toggles the
        /// special-attack button and drives footstep audio, all once per call.
        /// </summary>
        public void _FixedUpdate()
        {
            ObjectList.Instance.PlayerHealthPercentageText.text = m_healthPercentage + "%";
            ObjectList.Instance.PlayerHealthSlider.value = m_currentHP;
            ObjectList.Instance.PlayerStaminaSlider.value = m_currentStamina;

            // At zero or negative stamina the text is fixed to 0%; otherwise, for example, 45 of
            // 60 shows 75%.
            if (m_currentStamina > 0)
            {
                ObjectList.Instance.PlayerStaminaPercentageText.text = (int)(m_currentStamina /
                    m_totalStamina * 100.0f) + "%";
            }
            else
                ObjectList.Instance.PlayerStaminaPercentageText.text = 0 + "%";

            // While dead or while combat is paused, tiredness and regeneration are frozen because
            // StaminaHandler is not run.
            if (m_isAlive && !ObjectList.Instance.MainManager.CombatIsPaused)
            {
                StaminaHandler();
            }

            // The special attack unlocks only above 89% of total stamina and only while a weapon
            // is held. With 100 total, 89 keeps it off and 89.5 turns it on. A thrown spear clears
            // m_hasWeapon and so also locks it.
            if (m_currentStamina > m_totalStamina * 0.89f && m_hasWeapon)
            {
                ObjectList.Instance.SpecialAttackButton.interactable = true;
            }
            else
                ObjectList.Instance.SpecialAttackButton.interactable = false;

            // Footstep pitch follows the feet animator's Speed. Values under 0.39 set pitch to 0,
            // while larger values are used directly; a full diagonal gives about 1.41, as traced
            // in JoystickExecuted.
            if (m_feetAnim.GetFloat("Speed") > 0.0f)
            {
                m_feetAudioSource.enabled = true;
                if (m_feetAnim.GetFloat("Speed") < 0.39f)
                    m_feetAudioSource.pitch = 0;
                else
                    m_feetAudioSource.pitch = m_feetAnim.GetFloat("Speed");
            }
            else
            {
                m_feetAudioSource.enabled = false;
            }
        }

        /// <summary>
        /// Joystick callback: it turns stick deflection into velocity, facing and the animators'
        /// Speed parameter. It runs on each joystick update, even when movement is refused.
        /// </summary>
        private void JoystickExecuted(FingersJoystickScript p_script, Vector2 p_amount)
        {
            // Moves the joystick UI to the health icon's position on every callback, before any
            // gating.
            ObjectList.Instance.JoystickUITransform.position = ObjectList.Instance.HealthIcon.transform.position;

            if (m_isAlive && !ObjectList.Instance.MainManager.IsInMenu)
            {
                // Movement is allowed in two cases. One is combat running with m_canMove set and
                // no special attack, except that a Spartan with the special upgrade may keep
                // moving during it. The other is outside every combat phase: not on, not starting
                // and not over.
                if ((ObjectList.Instance.MainManager.CombatIsOn && m_canMove &&
                    (!m_isUsingSpecialAttack ||
                    (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN &&
                    m_specialAttackUpgrade > 0))) ||
                    (!ObjectList.Instance.MainManager.CombatIsOn &&
                    !ObjectList.Instance.MainManager.CombatIsStarting &&
                    !ObjectList.Instance.MainManager.CombatIsOver))
                {
                    // The stick's vertical axis maps onto world Z, so the character moves on the
                    // ground plane and the Y component stays 0.
                    Vector3 t_direction = Vector3.zero;
                    t_direction.x += p_amount.x;
                    t_direction.z += p_amount.y;

                    // Full-tilt diagonals are clamped to length 1, so (1, 1) becomes about (0.707,
                    // 0.707), while a light push such as (0.3, 0) keeps its smaller speed. Using
                    // sqrMagnitude spares a square root.
                    if (t_direction.sqrMagnitude > 1)
                        t_direction.Normalize();

                    // Velocity is replaced, not added to, including its vertical part, which is
                    // set to 0 on every call.
                    m_rBody.velocity = t_direction * m_movementSpeed;

                    // When auto-targeting is off (status 0) or no target is set, the character
                    // faces its movement direction; otherwise it faces AutoTarget.
                    if (ObjectList.Instance.MainManager.AutoTargetStatus == 0 || !m_hasTarget)
                    {
                        if (!m_anim.GetBool("IsBlocking") && t_direction != Vector3.zero)
                        {
                            // Turns only while not blocking and while moving, since LookRotation
                            // of a zero vector has no direction. The Lerp factor of deltaTime × 10
                            // covers about a sixth of the remaining angle per call at 60 frames
                            // per second.
                            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(t_direction),
                                Time.deltaTime * 10.0f);
                        }
                    }
                    else
                    {
                        transform.LookAt(m_autoTarget);
                    }

                    // Opposite-sign quadrants use |x − z| and same-sign ones use |x + z|, so Speed
                    // is always |x| + |z|. For example (−0.6, 0.8) and (0.6, 0.8) both give 1.4,
                    // and a normalized diagonal gives about 1.41.
                    if (p_amount.x < 0.0f && p_amount.y > 0.0f || p_amount.x > 0.0f && p_amount.y < 0.0f)
                    {
                        m_anim.SetFloat("Speed", Mathf.Abs(t_direction.x - t_direction.z));
                        m_feetAnim.SetFloat("Speed", Mathf.Abs(t_direction.x - t_direction.z));
                    }
                    else
                    {
                        m_anim.SetFloat("Speed", Mathf.Abs(t_direction.x + t_direction.z));
                        m_feetAnim.SetFloat("Speed", Mathf.Abs(t_direction.x + t_direction.z));
                    }
                }
                else
                {
                    // When movement is refused, only the animation Speed is zeroed; the Rigidbody
                    // keeps whatever velocity it already had.
                    m_anim.SetFloat("Speed", 0.0f);
                    m_feetAnim.SetFloat("Speed", 0.0f);
                }
            }
        }

        /// <summary>
        /// Plays the braking animation on both animators at 1.5× speed, then restores normal speed.
        /// It does nothing when the character is dead.
        /// </summary>
        public IEnumerator RapidBraking()
        {
            if (m_isAlive)
            {
                m_anim.SetTrigger("RapidBraking");
                m_feetAnim.SetTrigger("RapidBraking");
                m_anim.speed = 1.5f;
                m_feetAnim.speed = 1.5f;

                // The wait length comes from the base layer's current state info as read at this
                // moment, not from a fixed time.
                yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);

                m_anim.speed = 1;
                m_feetAnim.speed = 1;
            }
        }

        /// <summary>
        /// Runs one melee attack. It builds the attack info, applies crit and bonuses, charges
        /// stamina and fires the animation, then enables the weapon collider from 25% to 75% of the
        /// state length before clearing m_isAttacking.
        /// </summary>
        IEnumerator Attack(int p_attack)
        {
            m_isAttacking = true;
            m_anim.SetBool("IsAttacking", m_isAttacking);

            // Stops any ongoing regeneration; StaminaHandler schedules a fresh delayed
            // StartRecovering afterward.
            m_isRecovering = false;

            // Seven slots indexed by ATTACKINFO. ThrowSpear builds the same layout and
            // TakingDamage reads it, so all three must agree on the indices.
            int[] t_attackInfo = new int[7];

            t_attackInfo[(int)ATTACKINFO.DAMAGE] = m_damage;
            t_attackInfo[(int)ATTACKINFO.ATTACKTYPE] = p_attack;
            t_attackInfo[(int)ATTACKINFO.POTIONTYPE] = -1;
            t_attackInfo[(int)ATTACKINFO.IMPACTSIDE] = 0;
            // Melee knockback equals strength; ThrowSpear uses five times strength.
            t_attackInfo[(int)ATTACKINFO.IMPACTFORCE] = m_strength;
            t_attackInfo[(int)ATTACKINFO.BODYPARTHIT] = 0;
            t_attackInfo[(int)ATTACKINFO.CRITICALATTACK] = 0;

            // Only the CRITICALATTACK flag is set here and the damage slot is left as is, whereas
            // ThrowSpear also doubles the damage on a crit.
            if (m_criticalChance > 0)
            {
                int t_roll = Random.Range(0, 100);

                if (t_roll <= m_criticalChance)
                {
                    t_attackInfo[(int)ATTACKINFO.CRITICALATTACK] = (int)BOOLEAN.TRUE;
                }
            }

            // Bonuses stack multiplicatively. With 40 damage and a 10% half-life bonus the damage
            // becomes 44, and a further 10% slash bonus makes it 48. Each step truncates toward
            // zero.
            if (m_halfLifeBonusEnabled)
                t_attackInfo[(int)ATTACKINFO.DAMAGE] += (int)((0.01f * m_halfLifeBonusDamage) *
                    t_attackInfo[(int)ATTACKINFO.DAMAGE]);

            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
            {
                switch (p_attack)
                {
                    case (int)ATTACKTYPE.SLASH:
                        // During a stamina potion boost, slash and stab cost nothing.
                        if (!m_isInBoost)
                            m_currentStamina -= m_attackCost;

                        if (m_slashThrowBonusDamage > 0)
                            t_attackInfo[(int)ATTACKINFO.DAMAGE] += (int)((0.01f * m_slashThrowBonusDamage) *
                                t_attackInfo[(int)ATTACKINFO.DAMAGE]);

                        // A first slash opens a backslash window that lasts one state length,
                        // through BackslashCounter. A second slash inside that window plays the
                        // backslash instead and closes the window.
                        if (!m_canBackslash)
                        {
                            m_anim.SetTrigger("SlashAttack");

                            StartCoroutine(BackslashCounter());
                        }
                        else
                        {
                            m_anim.SetTrigger("BackSlashAttack");

                            m_canBackslash = false;
                        }
                        break;
                    // A stab costs twice the slash cost.
                    case (int)ATTACKTYPE.STAB:
                        if (!m_isInBoost)
                            m_currentStamina -= m_attackCost * 2;

                        if (m_stabBonusDamage > 0)
                            t_attackInfo[(int)ATTACKINFO.DAMAGE] += (int)((0.01f * m_stabBonusDamage) *
                                t_attackInfo[(int)ATTACKINFO.DAMAGE]);

                        // Swords poke and blunt weapons swing vertically. Any other subtype sets
                        // no trigger, though the collider timing below still runs.
                        if (m_weaponSubType == e_WEAPONSUBTYPE.SWORD)
                        {
                            m_anim.SetTrigger("PokeAttack");
                        }
                        else if (m_weaponSubType == e_WEAPONSUBTYPE.BLUNT)
                        {
                            m_anim.SetTrigger("VerticalSlashAttack");
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // For the non-gladiator class only SLASH does anything here. It adds
                // m_stabBonusDamage and pokes, and this class's slash/throw bonus is applied in
                // ThrowSpear instead.
                switch (p_attack)
                {
                    case (int)ATTACKTYPE.SLASH:
                        if (!m_isInBoost)
                            m_currentStamina -= m_attackCost;

                        if (m_stabBonusDamage > 0)
                            t_attackInfo[(int)ATTACKINFO.DAMAGE] += (int)((0.01f * m_stabBonusDamage) *
                                t_attackInfo[(int)ATTACKINFO.DAMAGE]);

                        m_anim.SetTrigger("PokeAttack");
                        break;
                    default:
                        break;
                }
            }

            // m_animationSpeed is halved while tired (see StaminaHandler), so a tired attack
            // animates at half pace.
            m_anim.speed = m_animationSpeed;
            // The weapon stays harmless for the first quarter of the state length, the wind-up.
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.25f);

            // The info reaches the weapon by name through SendMessage before the collider is
            // enabled, so the first contact already sees this attack's values. Arrays are
            // reference types, so the receiver gets this same array.
            m_weaponCollider.gameObject.SendMessage("DamageForNextAttack", t_attackInfo);
            m_weaponCollider.enabled = true;

            // A slash shows its particle only while the backslash window is open. For a first
            // slash, BackslashCounter has already set the flag, because StartCoroutine runs up to
            // its first yield at once. A backslash has just cleared the flag and so shows none.
            if (p_attack == (int)ATTACKTYPE.STAB)
            {
                ObjectList.Instance.WeaponsParticleEvents.PlayStabParticle();
            }
            else if (p_attack == (int)ATTACKTYPE.SLASH && m_canBackslash && !m_isTired)
            {
                ObjectList.Instance.WeaponsParticleEvents.PlaySlashParticle();
            }

            // The state length is read again here, so if the animator has moved into the attack
            // state since the first wait, this wait uses that state's length.
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.5f);

            // Ends the hit window and restores normal animator speed, which also undoes the tired
            // half speed set above.
            m_weaponCollider.enabled = false;

            m_isAttacking = false;
            m_anim.SetBool("IsAttacking", m_isAttacking);
            m_anim.speed = 1;
        }

        /// <summary>
        /// Keeps the backslash combo open for one state length of the animator's current state.
        /// </summary>
        private IEnumerator BackslashCounter()
        {
            m_canBackslash = true;

            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);

            m_canBackslash = false;
        }
        /// <summary>
        /// Counts 10 seconds down on screen, one per second. It stops early if m_stabStacks drops
        /// to 0 elsewhere and always ends by hiding the stacks.
        /// </summary>
        private IEnumerator StabStacksCounter()
        {
            int t_secondsLeft = 10;
            ObjectList.Instance.StabStacksCounterText.gameObject.SetActive(true);
            ObjectList.Instance.StabStacksCounterText.text = "" + t_secondsLeft;

            while (t_secondsLeft > 0 && m_stabStacks > 0)
            {
                yield return new WaitForSeconds(1.0f);

                t_secondsLeft--;
                ObjectList.Instance.StabStacksCounterText.text = "" + t_secondsLeft;
            }

            ResetStacks();
        }

        /// <summary>
        /// Adds a stack, shows its icon and restarts the 10-second timer. On a fourth stack
        /// ResetStacks clears everything; the restarted timer then finds 0 stacks and hides its
        /// text at once.
        /// </summary>
        private void UpdateStabStacks()
        {
            m_stabStacks++;

            // Stopping the old timer leaves only one countdown running, so each new stack gets a
            // full 10 seconds.
            if (m_stabStacksCoroutine != null)
                StopCoroutine(m_stabStacksCoroutine);

            if (m_stabStacks == 1)
                ObjectList.Instance.StabStack1.gameObject.SetActive(true);
            else if (m_stabStacks == 2)
                ObjectList.Instance.StabStack2.gameObject.SetActive(true);
            else if (m_stabStacks == 3)
                ObjectList.Instance.StabStack3.gameObject.SetActive(true);
            else if (m_stabStacks > 3)
                ResetStacks();

            m_stabStacksCoroutine = StartCoroutine(StabStacksCounter());
        }

        /// <summary>
        /// Zeroes the stack count and hides the countdown text and all three stack icons.
        /// </summary>
        private void ResetStacks()
        {
            m_stabStacks = 0;
            ObjectList.Instance.StabStacksCounterText.text = string.Empty;
            ObjectList.Instance.StabStacksCounterText.gameObject.SetActive(false);
            ObjectList.Instance.StabStack1.gameObject.SetActive(false);
            ObjectList.Instance.StabStack2.gameObject.SetActive(false);
            ObjectList.Instance.StabStack3.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs two independent steps. It toggles tiredness at the zero-stamina boundary, then
        /// either regenerates or schedules the delayed start of regeneration.
        /// </summary>
        private void StaminaHandler()
        {
            // Values below 0.01, including negatives from overspending, snap to exactly 0.
            // Entering tiredness halves m_animationSpeed once, and leaving it doubles it, so 1.2
            // becomes 0.6 and then 1.2 again.
            if (m_currentStamina < 0.01f)
            {
                m_currentStamina = 0.0f;

                if (!m_isTired)
                {
                    m_animationSpeed *= 0.5f;

                    m_isTired = true;
                }
            }
            else if (m_isTired)
            {
                // Any stamina of 0.01 or more ends tiredness on the next call.
                m_animationSpeed *= 2.0f;

                m_isTired = false;
            }

            // Regeneration adds a flat 0.5 per call on top of the rate term. With a rate of 10 and
            // a deltaTime of 0.02, each call adds 0.7.
            if (m_isRecovering)
            {
                m_currentStamina += 0.5f + m_staminaRegenRate * Time.deltaTime;

                // Clamps to the maximum and stops regenerating.
                if (m_currentStamina >= m_totalStamina)
                {
                    m_currentStamina = m_totalStamina;

                    m_isRecovering = false;
                }
            }
            else if (m_currentStamina != m_totalStamina && !m_isPreparingToRecover)
            {
                // m_isPreparingToRecover stops a new delay coroutine from starting on every call
                // while one is already waiting.
                StartCoroutine(StartRecovering(m_timeToStartRecover));
            }
        }

        /// <summary>
        /// Waits the recovery delay and turns regeneration on only if stamina did not change during
        /// the wait and no attack is running. Otherwise the flag clears and the next StaminaHandler
        /// call starts a fresh wait.
        /// </summary>
        IEnumerator StartRecovering(float p_timeToStartRecover)
        {
            m_isPreparingToRecover = true;
            // Snapshot compared after the wait. For example, a slash during a 2-second delay
            // changes stamina, so regeneration does not start yet.
            float t_currentStamina = m_currentStamina;

            yield return new WaitForSeconds(p_timeToStartRecover);

            if (m_currentStamina == t_currentStamina && !m_isAttacking)
            {
                m_isRecovering = true;
            }
            else
                m_isRecovering = false;

            m_isPreparingToRecover = false;
        }

        /// <summary>
        /// Heals a percentage of the given damage, clamped to total HP, then refreshes the
        /// percentage and the half-life bonus state.
        /// </summary>
        private void LifeStealEvent(int p_damage)
        {
            // Truncated toward zero: 50 damage with 3% life steal heals (int)1.5, which is 1 HP.
            int t_damage = (int)((0.01f * m_lifeSteal) * p_damage);

            m_currentHP += t_damage;

            if (m_currentHP > m_totalHP)
                m_currentHP = m_totalHP;

            m_healthPercentage = (int)((float)m_currentHP / (float)m_totalHP * 100.0f);

            // The half-life bonus is active at or below half HP. With 100 total it is on at 50 and
            // off at 51. It is only reevaluated when the talent has points.
            if (m_halfLifeBonusDamage > 0)
            {
                if (m_currentHP > m_totalHP * 0.5f)
                    m_halfLifeBonusEnabled = false;
                else
                    m_halfLifeBonusEnabled = true;
            }
        }

        /// <summary>
        /// Handles an incoming attack array. It cancels regeneration and cuts off the gladiator's
        /// own hit window, then reduces the damage for secondary targets and rolls dodge. Damage
        /// then goes to the first of shield, helmet and back gear that can take it, and otherwise
        /// to HP, which may lead to death or a hit reaction.
        /// </summary>
        private void TakingDamage(int[] p_attackInfo)
        {
            if (m_isAlive)
            {
                // Being hit stops regeneration, so StaminaHandler must wait out a new recovery
                // delay.
                m_isRecovering = false;

                m_rBody.isKinematic = true;
                m_rBody.isKinematic = false;

                // Disabling the gladiator's weapon collider ends the hit window of any Attack
                // still running.
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    m_weaponCollider.enabled = false;

                // Thrown hits also freeze movement for 1.5 seconds through
                // TempPlayerMovementDisable.
                if (p_attackInfo[(int)ATTACKINFO.ATTACKTYPE] == (int)ATTACKTYPE.THROW)
                    StartCoroutine(TempPlayerMovementDisable());

                // The swing's first target takes full damage, the second half, and later ones a
                // quarter. For example, 40 damage becomes 20 or 10.
                if (p_attackInfo[(int)ATTACKINFO.BODYPARTHIT] > 1)
                {
                    if (p_attackInfo[(int)ATTACKINFO.BODYPARTHIT] == 2)
                        p_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(p_attackInfo[(int)ATTACKINFO.DAMAGE] * 0.50f);
                    else
                        p_attackInfo[(int)ATTACKINFO.DAMAGE] = (int)(p_attackInfo[(int)ATTACKINFO.DAMAGE] * 0.25f);
                }

                // Roll 0–99; a roll at or below the dodge chance zeroes the damage, which skips
                // every step below, including the hit animation.
                if (m_dodgeChance > 0)
                {
                    int t_roll = Random.Range(0, 100);

                    if (t_roll <= m_dodgeChance)
                    {
                        p_attackInfo[(int)ATTACKINFO.DAMAGE] = 0;
                    }
                }

                // Zero damage, from a dodge or from the reduction rounding down (3 × 0.25
                // truncates to 0), changes nothing further.
                if (p_attackInfo[(int)ATTACKINFO.DAMAGE] > 0)
                {
                    // The shield takes the hit only while blocking, while the shield is active and
                    // when the hit is not from the back, and the character is pushed back at 3
                    // units per second.
                    if (m_anim.GetBool("IsBlocking") && m_shield.activeInHierarchy &&
                        p_attackInfo[(int)ATTACKINFO.IMPACTSIDE] != (int)IMPACTSIDE.BACK)
                    {
                        m_shield.SendMessage("ReceivingDamage", p_attackInfo);
                        m_anim.SetTrigger("HitWhileBlocking");

                        m_rBody.velocity -= transform.forward * 3.0f;
                    }
                    else if (transform.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.MAJOR).
                        GetChild((int)BODYPARTS.HELMETPLACEMENT).childCount > 0 &&
                        transform.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.MAJOR).
                        GetChild((int)BODYPARTS.HELMETPLACEMENT).GetChild(0).gameObject.activeInHierarchy)
                    {
                        // An active helmet, the first child of the helmet placement, takes the
                        // whole hit, and HP is left untouched in this method.
                        transform.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.MAJOR).
                            GetChild((int)BODYPARTS.HELMETPLACEMENT).GetChild(0).gameObject.SendMessage("ReceivingDamage", p_attackInfo);
                    }
                    else if (transform.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.BACKPLACEMENT).
                        childCount > 0 && transform.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.BACKPLACEMENT).
                        GetChild(0).gameObject.activeInHierarchy)
                    {
                        // When no helmet is active, active gear on the back placement absorbs the
                        // hit the same way.
                        transform.GetChild((int)BODYPARTS.FULLBODY).GetChild((int)BODYPARTS.BACKPLACEMENT).GetChild(0).
                            gameObject.SendMessage("ReceivingDamage", p_attackInfo);
                    }
                    else
                    {
                        // Only an unprotected hit reaches HP, and it also costs 20% of total
                        // stamina unless boosted; with 100 total, 20 is lost. Stamina may go
                        // negative until StaminaHandler snaps it to 0.
                        m_currentHP -= p_attackInfo[(int)ATTACKINFO.DAMAGE];
                        m_healthPercentage = (int)((float)m_currentHP / (float)m_totalHP * 100.0f);

                        if (!m_isInBoost)
                            m_currentStamina -= m_totalStamina * 0.2f;

                        if (m_halfLifeBonusDamage > 0)
                        {
                            if (m_currentHP > m_totalHP * 0.5f)
                                m_halfLifeBonusEnabled = false;
                            else
                                m_halfLifeBonusEnabled = true;
                        }

                        // Death happens at 0 HP or below. In the tutorial with revives left, the
                        // info panel opens instead, and m_isAlive stays true.
                        if (m_currentHP < 1)
                        {
                            m_healthPercentage = 0;

                            ObjectList.Instance.HealthPotionButton.interactable = false;
                            ObjectList.Instance.StaminaPotionButton.interactable = false;

                            if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TUTORIAL &&
                                ObjectList.Instance.TutorialManager.CombatRevives > 0)
                            {
                                ObjectList.Instance.TutorialManager.CombatInfoPanel((int)TUTORIALEVENTS.HISTORYCLOSE);
                            }
                            else
                                StartCoroutine(PlayerDeath());
                        }
                        else
                        {
                            // Hit reactions, knockback and hit sounds are skipped while a special
                            // attack runs.
                            if (!m_isUsingSpecialAttack)
                            {
                                // Each side sets a trigger, a velocity kick and a clip. A side
                                // value matching no case leaves the previous clip, which is then
                                // played again.
                                switch (p_attackInfo[(int)ATTACKINFO.IMPACTSIDE])
                                {
                                    case (int)IMPACTSIDE.LEFT:
                                        {
                                            m_anim.SetTrigger("HitFromLeft");
                                            m_rBody.velocity -= transform.forward * 5.0f;
                                            m_audioSource.clip = ObjectList.Instance.HitLeftSound;
                                        }
                                        break;
                                    case (int)IMPACTSIDE.RIGHT:
                                        {
                                            m_anim.SetTrigger("HitFromLeft");
                                            m_rBody.velocity += transform.right * 5.0f;
                                            m_audioSource.clip = ObjectList.Instance.HitLeftSound;
                                        }
                                        break;
                                    case (int)IMPACTSIDE.TOP:
                                        {
                                            m_anim.SetTrigger("HitFromRight");
                                            m_rBody.velocity -= transform.right * 5.0f;
                                            m_audioSource.clip = ObjectList.Instance.HitRightSound;
                                        }
                                        break;
                                    case (int)IMPACTSIDE.BACK:
                                        {
                                            m_anim.SetTrigger("HitFromBack");
                                            m_rBody.velocity += transform.forward * 8.0f;
                                            m_audioSource.clip = ObjectList.Instance.HitBackSound;
                                        }
                                        break;
                                }
                                m_audioSource.Play();

                                // A surviving character never shows 0%: 1 HP out of 150 truncates
                                // to 0 and is shown as 1%.
                                if (m_healthPercentage == 0)
                                    m_healthPercentage = 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes the Speed parameters and blocks movement for 1.5 seconds. Outside a boss
        /// introduction it also knocks the character back at 10 units per second.
        /// </summary>
        public IEnumerator TempPlayerMovementDisable()
        {
            m_anim.SetFloat("Speed", 0.0f);
            m_feetAnim.SetFloat("Speed", 0.0f);
            m_canMove = false;

            // Velocity is changed only outside a boss introduction; the movement lock applies
            // either way.
            if (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                m_rBody.velocity -= transform.forward * 10.0f;

            yield return new WaitForSeconds(1.5f);

            m_canMove = true;
        }

        /// <summary>
        /// Plays the death animation and sound at half speed, then after 2 seconds restores speed
        /// and asks CombatManager to evaluate the wave.
        /// </summary>
        private IEnumerator PlayerDeath()
        {
            m_anim.speed = 0.5f;

            // Clearing m_isAlive shuts off movement, action buttons, stamina handling and further
            // damage before the 2-second wait.
            m_isAlive = false;

            m_anim.SetTrigger("Death");
            m_feetAnim.SetTrigger("Death");
            m_anim.SetBool("IsAlive", m_isAlive);
            m_feetAnim.SetBool("IsAlive", m_isAlive);
            m_audioSource.clip = ObjectList.Instance.DyingSound;
            m_audioSource.Play();

            yield return new WaitForSeconds(2.0f);

            m_anim.speed = 1.0f;

            // Runs only after the death animation delay, so wave evaluation sees m_isAlive already
            // false.
            ObjectList.Instance.CombatManager.CheckCurrentWaveState();
        }

        /// <summary>
        /// Holds the celebrating animation flag for 2 seconds.
        /// </summary>
        public IEnumerator Celebration()
        {
            m_anim.SetBool("IsCelebrating", true);

            yield return new WaitForSeconds(2.0f);

            m_anim.SetBool("IsCelebrating", false);
        }

        /// <summary>
        /// Refills HP and stamina and marks the character alive. Gear is repaired right away only
        /// during tournament combat, since RepairGear skips its delay while combat is on.
        /// </summary>
        private void RestoreHealthStamina()
        {
            m_currentHP = m_totalHP;
            m_currentStamina = m_totalStamina;
            m_healthPercentage = (int)((float)m_currentHP / (float)m_totalHP * 100.0f);

            m_isAlive = true;

            // Outside tournament combat, no gear repair is started here.
            if (ObjectList.Instance.MainManager.CombatIsOn && ObjectList.Instance.CombatManager.CurrentCombatType ==
                e_COMBATTYPES.TOURNAMENT)
            {
                StartCoroutine(RepairGear());
            }
        }

        /// <summary>
        /// Adds one point to a stat and reruns its Adjust methods. The HP or stamina slider's
        /// maximum is refreshed after the matching Adjust call, so it reads the new total.
        /// </summary>
        private void AugmentStat(int p_statID)
        {
            switch (p_statID)
            {
                case (int)GAMESTATS.VITALITY:
                    {
                        m_vitality++;
                        AdjustVitality();
                        ObjectList.Instance.PlayerHealthSlider.maxValue = m_totalHP;
                    }
                    break;
                case (int)GAMESTATS.ENDURANCE:
                    {
                        m_endurance++;
                        AdjustEndurance();
                        ObjectList.Instance.PlayerStaminaSlider.maxValue = m_totalStamina;
                    }
                    break;
                case (int)GAMESTATS.STRENGTH:
                    {
                        m_strength++;
                        AdjustStrength();
                    }
                    break;
                case (int)GAMESTATS.AGILITY:
                    {
                        m_agility++;
                        AdjustAgility();
                        AdjustMovementSpeed();

                        // Only an exact match with 50 notifies the training menu;
                        // UpdateCharacterStats caps loaded agility at the same 50.
                        if (m_agility == 50)
                        {
                            ObjectList.Instance.TrainingMenu.MaximumAgilityReached();
                        }
                    }
                    break;
            }

            // The achievement call runs after every call, even for an ID matching no case.
            ObjectList.Instance.AchievementsManager.UnlockAchievement((int)ACHIEVEMENTS.STATTRAINING);
        }

        /// <summary>
        /// Recaches the same components as _StartCharacter and rebinds the joystick. Unlike
        /// _StartCharacter, it does not touch stats, HP or stamina and reruns only the
        /// movement-speed adjustment.
        /// </summary>
        private void ReviveCharacter()
        {
            m_rBody = GetComponent<Rigidbody>();
            m_anim = GetComponent<Animator>();
            m_feetAnim = transform.GetChild((int)BODYPARTS.FEET).GetComponent<Animator>();
            m_audioSource = GetComponent<AudioSource>();
            m_feetAudioSource = m_feetAnim.gameObject.GetComponent<AudioSource>();
            m_autoTargetGameObject = transform.GetChild((int)BODYPARTS.AUTOTARGET).gameObject;

            ObjectList.Instance.Joystick.JoystickExecuted = JoystickExecuted;

            m_defaultMovementSpeed = 4.25f;

            AdjustMovementSpeed();

            m_isAlive = true;

            m_anim.SetBool("IsAlive", m_isAlive);
            m_feetAnim.SetBool("IsAlive", m_isAlive);
        }

        /// <summary>
        /// Recaches the weapon collider, Rigidbody and subtype, plus the shield, from fixed child
        /// paths, and tells each piece to update its ownership.
        /// </summary>
        public void UpdateWeaponReferences()
        {
            // The check searches every child for a Weapon, but the references come from the fixed
            // path 2/0/2/0. The weapon must sit under that path, or the chained lookups below find
            // nothing.
            if (GetComponentInChildren<Weapon>())
            {
                m_weaponCollider = transform.GetChild(2).GetChild(0).
                    GetChild(2).GetChild(0).GetComponentInChildren<Weapon>().WeaponCollider;

                m_weaponRBody = m_weaponCollider.gameObject.GetComponent<Rigidbody>();

                m_weaponSubType = transform.GetChild(2).GetChild(0).
                    GetChild(2).GetChild(0).GetComponentInChildren<Weapon>().WeaponSubType;

                m_weaponCollider.SendMessage("UpdateOwnership");
            }

            // The shield is the first child of path 1/0/2; with no child there, m_shield keeps its
            // previous value.
            if (transform.GetChild(1).GetChild(0).GetChild(2).childCount > 0)
            {
                m_shield = transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).gameObject;
                m_shield.SendMessage("UpdateOwnership");
            }
        }

        /// <summary>
        /// Lets the subtype be overridden directly; Attack reads it to pick the stab animation.
        /// </summary>
        void UpdateWeaponSubType(e_WEAPONSUBTYPE p_subType)
        {
            m_weaponSubType = p_subType;
        }

        /// <summary>
        /// Only acts while SaveManager reports loading. It copies the saved array, indexed by
        /// STATPLACE, into stats and talents, then recomputes the derived values and sliders.
        /// </summary>
        private void UpdateCharacterStats(int[] p_stats)
        {
            // Outside loading the call does nothing, so saved values cannot overwrite live ones
            // mid-game.
            if (ObjectList.Instance.SaveManager.IsLoading)
            {
                m_defaultMovementSpeed = 4.25f;

                m_vitality = p_stats[(int)STATPLACE.VITALITY];
                m_endurance = p_stats[(int)STATPLACE.ENDURANCE];
                m_strength = p_stats[(int)STATPLACE.STRENGTH];
                m_agility = p_stats[(int)STATPLACE.AGILITY];

                // Capped at 50, the same value at which AugmentStat reports maximum agility.
                if (m_agility > 50)
                    m_agility = 50;

                m_criticalChance = p_stats[(int)STATPLACE.CRITICALCHANCE];
                m_lifeSteal = p_stats[(int)STATPLACE.LIFESTEAL];
                m_stabBonusDamage = p_stats[(int)STATPLACE.STABBONUSDAMAGE];
                m_slashThrowBonusDamage = p_stats[(int)STATPLACE.SLASHTHROWBONUSDAMAGE];
                m_dodgeChance = p_stats[(int)STATPLACE.DODGECHANCE];
                m_thornDamage = p_stats[(int)STATPLACE.THORNDAMAGE];
                m_armorBonusDamage = p_stats[(int)STATPLACE.ARMORBONUSDAMAGE];
                m_halfLifeBonusDamage = p_stats[(int)STATPLACE.HALFLIFEBONUSDAMAGE];

                m_talentPointsSpent = p_stats[(int)STATPLACE.TALENTPOINTSSPENT];

                m_stabUpgrade = p_stats[(int)STATPLACE.STABUPGRADE];
                m_slashThrowUpgrade = p_stats[(int)STATPLACE.SLASHTHROWUPGRADE];
                m_specialAttackUpgrade = p_stats[(int)STATPLACE.SPECIALATTACKUPGRADE];

                AdjustVitality();
                AdjustEndurance();
                AdjustStrength();
                AdjustAgility();
                AdjustMovementSpeed();

                ObjectList.Instance.PlayerHealthSlider.maxValue = m_totalHP;
                ObjectList.Instance.PlayerStaminaSlider.maxValue = m_totalStamina;
                // m_currentHP is not loaded here, so the percentage uses whatever current HP the
                // base class holds, divided by the newly adjusted total.
                m_healthPercentage = (int)((float)m_currentHP /
                    (float)m_totalHP * 100.0f);

                m_canMove = true;
                m_hasWeapon = true;
            }
        }

        /// <summary>
        /// Called at combat transitions. While combat is starting, it adds the equipped armor's
        /// stat bonuses; at any other time, it subtracts them. Both branches then recompute totals,
        /// sliders and the percentage, and start a gear repair.
        /// </summary>
        public void UpdateCharacterStatsCombat()
        {
            // Adds and subtracts must come in pairs with the same equipment in between. For
            // example, vitality 10 becomes 13 with a +3 armor bonus and returns to 10 afterward.
            if (ObjectList.Instance.MainManager.CombatIsStarting)
            {
                m_vitality += ObjectList.Instance.EquipmentManager.TotalVitalityArmorBonus;
                m_endurance += ObjectList.Instance.EquipmentManager.TotalEnduranceArmorBonus;
                m_strength += ObjectList.Instance.EquipmentManager.TotalStrengthArmorBonus;
                m_agility += ObjectList.Instance.EquipmentManager.TotalAgilityArmorBonus;

                m_canMove = true;
                m_isAttacking = false;

                // Auto-target status 1 turns the target object on and clears HasTarget until a
                // target is assigned.
                if (ObjectList.Instance.MainManager.AutoTargetStatus == 1)
                {
                    m_autoTargetGameObject.SetActive(true);
                    m_hasTarget = false;
                }
            }
            else
            {
                // At combat end the same totals are subtracted. A Spartan still holding a throw is
                // released and gets the weapon back, and stacks, blocking and auto-targeting are
                // cleared.
                m_vitality -= ObjectList.Instance.EquipmentManager.TotalVitalityArmorBonus;
                m_endurance -= ObjectList.Instance.EquipmentManager.TotalEnduranceArmorBonus;
                m_strength -= ObjectList.Instance.EquipmentManager.TotalStrengthArmorBonus;
                m_agility -= ObjectList.Instance.EquipmentManager.TotalAgilityArmorBonus;

                // A Spartan still holding a throw is released, and the weapon counts as held
                // again.
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN &&
                    m_anim.GetBool("IsHoldingThrow"))
                {
                    m_anim.SetBool("IsHoldingThrow", false);

                    m_hasWeapon = true;
                }

                // Clears stab stacks and their UI when combat ends.
                ResetStacks();

                m_anim.SetBool("IsBlocking", false);

                if (m_autoTargetGameObject.activeInHierarchy)
                {
                    m_autoTargetGameObject.SetActive(false);
                    m_hasTarget = false;
                }
            }

            m_anim.speed = 1;
            m_feetAnim.speed = 1;

            AdjustVitality();
            AdjustEndurance();
            AdjustStrength();
            AdjustAgility();
            AdjustMovementSpeed();

            ObjectList.Instance.PlayerHealthSlider.maxValue = m_totalHP;
            ObjectList.Instance.PlayerStaminaSlider.maxValue = m_totalStamina;
            m_healthPercentage = (int)((float)m_currentHP /
                (float)m_totalHP * 100.0f);

            // The half-life bonus is switched off on both transitions and is only turned back on
            // by later HP changes.
            if (m_halfLifeBonusEnabled)
                m_halfLifeBonusEnabled = false;

            // RepairGear waits 2 seconds first whenever combat is not on.
            StartCoroutine(RepairGear());
        }

        /// <summary>
        /// Reactivates every equipped item and restores durability on everything except weapons,
        /// then zeroes the Speed parameters on both animators.
        /// </summary>
        private IEnumerator RepairGear()
        {
            // The 2-second delay applies only outside combat.
            if (!ObjectList.Instance.MainManager.CombatIsOn)
            {
                yield return new WaitForSeconds(2.0f);
            }

            for (int i = 0; i < ObjectList.Instance.EquipmentManager.EquippedGear.Count; i++)
            {
                ObjectList.Instance.EquipmentManager.EquippedGear[i].SetActive(true);

                // Weapons are reactivated but get no RestoreDurability message.
                if (!ObjectList.Instance.EquipmentManager.EquippedGear[i].GetComponent<Weapon>())
                    ObjectList.Instance.EquipmentManager.EquippedGear[i].SendMessage("RestoreDurability");
            }

            m_anim.SetFloat("Speed", 0.0f);
            m_feetAnim.SetFloat("Speed", 0.0f);
        }

        /// <summary>
        /// Raises one talent, mostly by 2 points (life steal and thorns by 1), or switches an
        /// upgrade on and unlocks the matching achievement.
        /// </summary>
        private void UpgradeTalent(int p_talentID)
        {
            switch (p_talentID)
            {
                case (int)TRAININGTALENTS.CRITICALCHANCE:
                    {
                        m_criticalChance += 2;
                    }
                    break;
                case (int)TRAININGTALENTS.LIFESTEAL:
                    {
                        m_lifeSteal++;
                    }
                    break;
                case (int)TRAININGTALENTS.STABBONUSDAMAGE:
                    {
                        m_stabBonusDamage += 2;
                    }
                    break;
                case (int)TRAININGTALENTS.SLASHTHROWBONUSDAMAGE:
                    {
                        m_slashThrowBonusDamage += 2;
                    }
                    break;
                case (int)TRAININGTALENTS.DODGECHANCE:
                    {
                        m_dodgeChance += 2;
                    }
                    break;
                case (int)TRAININGTALENTS.THORNDAMAGE:
                    {
                        m_thornDamage++;
                    }
                    break;
                case (int)TRAININGTALENTS.ARMORBONUSDAMAGE:
                    {
                        m_armorBonusDamage += 2;
                    }
                    break;
                case (int)TRAININGTALENTS.HALFLIFEBONUSDAMAGE:
                    {
                        m_halfLifeBonusDamage += 2;
                    }
                    break;
                case (int)TRAININGTALENTS.STABUPGRADE:
                    {
                        m_stabUpgrade = 1;
                        ObjectList.Instance.AchievementsManager.UnlockAchievement((int)ACHIEVEMENTS.UPGRADE);
                    }
                    break;
                case (int)TRAININGTALENTS.SLASHTHROWUPGRADE:
                    {
                        m_slashThrowUpgrade = 1;
                        ObjectList.Instance.AchievementsManager.UnlockAchievement((int)ACHIEVEMENTS.UPGRADE);
                    }
                    break;
                case (int)TRAININGTALENTS.SPECIALATTACKUPGRADE:
                    {
                        m_specialAttackUpgrade = 1;
                        ObjectList.Instance.AchievementsManager.UnlockAchievement((int)ACHIEVEMENTS.SPECIALATTACK);
                    }
                    break;
            }

            // IDs numerically below STABUPGRADE count as spent talent points. Each upgrade ID
            // instead checks whether all three upgrades are now 1 and, if so, unlocks the
            // all-upgrades achievement.
            if (p_talentID < (int)TRAININGTALENTS.STABUPGRADE)
            {
                m_talentPointsSpent++;
                ObjectList.Instance.AchievementsManager.UnlockAchievement((int)ACHIEVEMENTS.TALENTTRAINING);
            }
            else if (m_slashThrowUpgrade == 1 &&
                m_stabUpgrade == 1 && m_specialAttackUpgrade == 1)
                ObjectList.Instance.AchievementsManager.UnlockAchievement((int)ACHIEVEMENTS.ALLUPGRADES);
        }

        /// <summary>
        /// Zeroes every talent, the three upgrades and the spent-point count, then refreshes the
        /// training menu. Stab stacks and the half-life bonus flag are left as they are.
        /// </summary>
        private void ResetTalents()
        {
            m_criticalChance = 0;
            m_lifeSteal = 0;
            m_slashThrowBonusDamage = 0;
            m_stabBonusDamage = 0;
            m_armorBonusDamage = 0;
            m_dodgeChance = 0;
            m_thornDamage = 0;
            m_halfLifeBonusDamage = 0;

            m_slashThrowUpgrade = 0;
            m_stabUpgrade = 0;
            m_specialAttackUpgrade = 0;

            m_talentPointsSpent = 0;

            ObjectList.Instance.TrainingMenu.UpdateTalentsStatus();
        }

        /// <summary>
        /// Returns the four stats to 4 each, the same base as a new character in _StartCharacter,
        /// and refreshes totals, sliders and the percentage. Current HP and stamina are left
        /// unchanged.
        /// </summary>
        private void ResetStats()
        {
            m_vitality = 4;
            m_endurance = 4;
            m_strength = 4;
            m_agility = 4;

            AdjustVitality();
            AdjustEndurance();
            AdjustStrength();
            AdjustAgility();
            AdjustMovementSpeed();
            ObjectList.Instance.PlayerHealthSlider.maxValue = m_totalHP;
            ObjectList.Instance.PlayerStaminaSlider.maxValue = m_totalStamina;
            m_healthPercentage = (int)((float)m_currentHP /
                (float)m_totalHP * 100.0f);
        }

        /// <summary>
        /// Heals a quarter of total HP, clamped, starts potion cooldown 0, plays the drinking sound
        /// and refreshes the half-life bonus.
        /// </summary>
        private void PotionHealPlayer()
        {
            // Truncated: with 130 total HP the potion heals (int)32.5, which is 32.
            m_currentHP += (int)(m_totalHP * 0.25f);

            if (m_currentHP > m_totalHP)
                m_currentHP = m_totalHP;

            m_healthPercentage = (int)((float)m_currentHP / (float)m_totalHP * 100.0f);

            StartCoroutine(ObjectList.Instance.AlchimistMenu.PotionCooldown(0));

            m_audioSource.clip = ObjectList.Instance.DrinkingPotionSound;
            m_audioSource.Play();

            if (m_halfLifeBonusDamage > 0)
            {
                if (m_currentHP > m_totalHP * 0.5f)
                    m_halfLifeBonusEnabled = false;
                else
                    m_halfLifeBonusEnabled = true;
            }
        }

        /// <summary>
        /// Refills stamina, starts a 10-second boost, then starts potion cooldown 1 and plays the
        /// drinking sound.
        /// </summary>
        private void PotionBoostPlayer()
        {
            m_currentStamina = m_totalStamina;
            // During the boost only Attack's stamina costs and the 20% hit drain in TakingDamage
            // are skipped. Special attacks, the spear throw and Push still spend stamina.
            StartCoroutine(StaminaBoost());

            StartCoroutine(ObjectList.Instance.AlchimistMenu.PotionCooldown(1));

            m_audioSource.clip = ObjectList.Instance.DrinkingPotionSound;
            m_audioSource.Play();
        }

        /// <summary>
        /// Holds m_isInBoost for 10 seconds.
        /// </summary>
        IEnumerator StaminaBoost()
        {
            m_isInBoost = true;
            yield return new WaitForSeconds(10.0f);
            m_isInBoost = false;
        }

        /// <summary>
        /// Entry point for the action buttons. Nothing happens during a special attack or while
        /// movement is locked, and each action also needs no attack running, combat on, the
        /// character alive and combat not paused.
        /// </summary>
        public void ActionsButtons(int p_action)
        {
            if (!m_isUsingSpecialAttack && m_canMove)
            {
                switch (p_action)
                {
                    case (int)ACTIONBUTTONS.ATTACK1:
                        {
                            if (!m_isAttacking && ObjectList.Instance.MainManager.CombatIsOn && m_isAlive &&
                                !ObjectList.Instance.MainManager.CombatIsPaused)
                                StartCoroutine(Attack((int)ATTACKTYPE.SLASH));
                        }
                        break;
                    case (int)ACTIONBUTTONS.ATTACK2:
                        {
                            if (!m_isAttacking && ObjectList.Instance.MainManager.CombatIsOn && m_isAlive &&
                                !ObjectList.Instance.MainManager.CombatIsPaused)
                            {
                                // The gladiator stabs. The other class uses ATTACK2 for a
                                // three-step cycle: the first press raises the spear, a later
                                // press throws it once the raise has finished, and with no spear
                                // in hand a press recalls it.
                                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                                {
                                    StartCoroutine(Attack((int)ATTACKTYPE.STAB));
                                }
                                else if (m_hasWeapon)
                                {
                                    if (!m_anim.GetBool("IsHoldingThrow"))
                                    {
                                        StartCoroutine(PrepareThrow());
                                    }
                                    else if (!m_isPreparingThrow)
                                    {
                                        StartCoroutine(ThrowSpear());
                                    }
                                }
                                else
                                    PickupSpear();
                            }
                        }
                        break;
                    case (int)ACTIONBUTTONS.SPECIALATTACK:
                        {
                            if (!m_isAttacking && ObjectList.Instance.MainManager.CombatIsOn && m_isAlive &&
                                !ObjectList.Instance.MainManager.CombatIsPaused)
                            {
                                // No stamina check is made here; the special button's interactable
                                // state, set in _FixedUpdate, is what limits it.
                                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                                {
                                    StartCoroutine(GroundSmash());
                                }
                                else
                                {
                                    StartCoroutine(RapidAttacks());
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// TakingDamage reads IsBlocking to send hits to the shield, and JoystickExecuted reads it
        /// to stop turning.
        /// </summary>
        public void OnPointerDownBlockButton()
        {
            m_anim.SetBool("IsBlocking", true);
        }

        public void OnPointerUpBlockButton()
        {
            m_anim.SetBool("IsBlocking", false);
        }

        /// <summary>
        /// Gladiator special: a 0.27-second wind-up, then a ground-smash object parented to the
        /// character for 1 second, or 2 seconds with the upgrade's slam. m_isAttacking stays set
        /// throughout.
        /// </summary>
        IEnumerator GroundSmash()
        {
            m_isAttacking = true;
            ObjectList.Instance.SpecialAttackButton.interactable = false;
            m_anim.SetTrigger("SpecialAttack");
            yield return new WaitForSeconds(0.27f);

            // Set only after the wind-up, so a hit during the first 0.27 seconds still plays its
            // hit reaction.
            m_isUsingSpecialAttack = true;

            m_anim.speed = 2;

            // Instantiated as a child of this character, so it follows the character, and it is
            // destroyed at the end of the coroutine.
            GameObject t_groundSmash = Instantiate(ObjectList.Instance.GroundSmash, transform);
            t_groundSmash.SetActive(true);

            // The upgrade lowers the cost from 90% to 70% of total stamina; with 100 total, that
            // is 90 or 70.
            if (m_specialAttackUpgrade == 0)
                m_currentStamina -= m_totalStamina * 0.9f;
            else
                m_currentStamina -= m_totalStamina * 0.7f;

            yield return new WaitForSeconds(1.0f);

            // Only the upgrade triggers the slam and waits the extra second before cleanup.
            if (m_specialAttackUpgrade == 1)
            {
                t_groundSmash.GetComponent<Animator>().SetTrigger("Slam");
                yield return new WaitForSeconds(1.0f);
            }

            m_isUsingSpecialAttack = false;

            Destroy(t_groundSmash);

            m_isAttacking = false;
            m_anim.speed = 1;
        }

        /// <summary>
        /// Non-gladiator special. It flags the special at once, shows the rapid-attack object and
        /// plays the animation once, or twice with the upgrade, before clearing the flags.
        /// </summary>
        IEnumerator RapidAttacks()
        {
            m_isAttacking = true;
            ObjectList.Instance.SpecialAttackButton.interactable = false;
            m_anim.SetTrigger("SpecialAttack");

            m_isUsingSpecialAttack = true;

            ObjectList.Instance.RapidAttacks.SetActive(true);

            // Always 90% of total stamina; unlike GroundSmash, the upgrade here adds a second
            // round rather than lowering the cost.
            m_currentStamina -= m_totalStamina * 0.9f;

            // Each round lasts one current-state length, so the upgraded version runs about twice
            // as long.
            if (m_specialAttackUpgrade == 0)
            {
                yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);
            }
            else
            {
                yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);
                m_anim.SetTrigger("SpecialAttack");
                yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);
            }

            m_isUsingSpecialAttack = false;

            m_isAttacking = false;

            ObjectList.Instance.RapidAttacks.SetActive(false);
        }

        /// <summary>
        /// Raises the spear. IsHoldingThrow is set at once, while m_isPreparingThrow keeps
        /// ActionsButtons from throwing until 75% of the state length has passed.
        /// </summary>
        IEnumerator PrepareThrow()
        {
            m_isPreparingThrow = true;

            m_anim.SetTrigger("ChargingThrow");
            m_anim.SetBool("IsHoldingThrow", true);

            // The release window opens at three quarters of the state length.
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length * 0.75f);

            m_isPreparingThrow = false;
        }

        /// <summary>
        /// Throws the spear. It builds the attack info, spends 10% stamina, locks the attack
        /// buttons and marks the weapon gone. After 0.2 seconds it detaches and launches the spear;
        /// after another 0.25 it turns the collider solid and schedules an automatic pickup.
        /// </summary>
        IEnumerator ThrowSpear()
        {
            int[] t_attackInfo = new int[7];
            Vector3 t_spearScale = m_weaponCollider.gameObject.transform.localScale;

            t_attackInfo[(int)ATTACKINFO.DAMAGE] = m_damage;
            t_attackInfo[(int)ATTACKINFO.ATTACKTYPE] = (int)ATTACKTYPE.STAB;
            t_attackInfo[(int)ATTACKINFO.POTIONTYPE] = -1;
            t_attackInfo[(int)ATTACKINFO.IMPACTSIDE] = 0;
            // Thrown spears carry five times strength as knockback, against one times for melee.
            t_attackInfo[(int)ATTACKINFO.IMPACTFORCE] = m_strength * 5;
            t_attackInfo[(int)ATTACKINFO.BODYPARTHIT] = 0;
            t_attackInfo[(int)ATTACKINFO.CRITICALATTACK] = 0;

            if (m_criticalChance > 0)
            {
                int t_roll = Random.Range(0, 100);

                // Unlike Attack, a crit here doubles the damage before the bonus. For example, 20
                // becomes 40, and a 10% slash/throw bonus then makes it 44.
                if (t_roll <= m_criticalChance)
                {
                    t_attackInfo[(int)ATTACKINFO.DAMAGE] *= 2;
                    t_attackInfo[(int)ATTACKINFO.CRITICALATTACK] = (int)BOOLEAN.TRUE;
                }
            }

            if (m_slashThrowBonusDamage > 0)
                t_attackInfo[(int)ATTACKINFO.DAMAGE] += (int)((0.01f * m_slashThrowBonusDamage) *
                    t_attackInfo[(int)ATTACKINFO.DAMAGE]);

            m_anim.SetBool("IsHoldingThrow", false);

            m_anim.SetTrigger("Throw");

            // The upgrade doubles the spear's scale by adding its saved original (1, 1, 1 becomes
            // 2, 2, 2) and shows its trail; subtracting the same saved value later restores it
            // exactly.
            if (m_slashThrowUpgrade > 0)
            {
                m_weaponCollider.transform.localScale += t_spearScale;
                m_weaponCollider.transform.GetChild((int)BODYPARTS.TRAIL).gameObject.SetActive(true);
            }

            // Costs 10% of total stamina, with no check for the potion boost.
            m_currentStamina -= m_totalStamina * 0.1f;

            m_weaponCollider.gameObject.SendMessage("DamageForNextAttack", t_attackInfo);

            // All three attack buttons are locked while the spear is away; PickupSpear unlocks the
            // first two.
            ObjectList.Instance.Attack1Button.interactable = false;
            ObjectList.Instance.Attack2Button.interactable = false;
            ObjectList.Instance.SpecialAttackButton.interactable = false;

            m_hasWeapon = false;

            yield return new WaitForSeconds(0.2f);

            // Reparenting to the projectile container stops the spear from following the character
            // once launched.
            m_weaponCollider.transform.parent = ObjectList.Instance.ProjectileParent;
            m_weaponCollider.transform.localRotation = ObjectList.Instance.Player.transform.localRotation;
            m_weaponCollider.transform.Rotate(transform.right, 10);
            m_weaponRBody.isKinematic = false;
            // Two impulses: 20 forward and 5 toward the character's left, applied after the
            // Rigidbody is made non-kinematic so that physics acts on it.
            m_weaponRBody.AddForce(transform.forward * 20.0f, ForceMode.Impulse);
            m_weaponRBody.AddForce(-transform.right * 5.0f, ForceMode.Impulse);
            m_weaponCollider.enabled = true;

            yield return new WaitForSeconds(0.25f);

            // After 0.25 seconds the collider stops being a trigger, so the spear lands and
            // collides physically. That lets OnCollisionEnter fire when the character touches it.
            m_weaponCollider.isTrigger = false;

            // With the upgrade, the scale and trail are reverted and the second attack button
            // comes back. Pressing it while unarmed calls PickupSpear through ActionsButtons.
            if (m_slashThrowUpgrade > 0)
            {
                m_weaponCollider.transform.localScale -= t_spearScale;
                m_weaponCollider.transform.GetChild((int)BODYPARTS.TRAIL).gameObject.SetActive(false);
                ObjectList.Instance.Attack2Button.interactable = true;
            }

            // Shows the spear's arrow container while it lies on the ground; PickupSpear hides it
            // again.
            m_weaponCollider.transform.GetChild((int)BODYPARTS.ARROWCONTAINER).gameObject.SetActive(true);

            // Stored so that an earlier manual or collision pickup can cancel it.
            m_autoPickupCoroutine = StartCoroutine(AutoPickupSpear());
        }

        /// <summary>
        /// Brings the spear back after 5 seconds if nothing else has.
        /// </summary>
        IEnumerator AutoPickupSpear()
        {
            yield return new WaitForSeconds(5.0f);

            PickupSpear();
        }

        /// <summary>
        /// Plays the push animation and spends 10% of total stamina.
        /// </summary>
        public void Push()
        {
            m_anim.SetTrigger("Push");

            m_currentStamina -= m_totalStamina * 0.1f;
        }

        /// <summary>
        /// Unity collision callback. Touching any object whose Weapon subtype is SPEAR calls
        /// PickupSpear, which always moves this character's own spear back to its hand placement.
        /// </summary>
        private void OnCollisionEnter(Collision p_collision)
        {
            if (p_collision.gameObject.GetComponent<Weapon>())
            {
                if (p_collision.gameObject.GetComponent<Weapon>().WeaponSubType == e_WEAPONSUBTYPE.SPEAR)
                {
                    PickupSpear();
                }
            }
            else
                return;
        }

        /// <summary>
        /// Puts the spear back on the left spear placement. It makes the spear kinematic, turns its
        /// collider back into a disabled trigger, restores the weapon and the first two buttons,
        /// hides the arrow container and cancels the pending auto pickup.
        /// </summary>
        private void PickupSpear()
        {
            m_weaponCollider.gameObject.transform.parent = ObjectList.Instance.EquipmentManager.EquipmentPos[(int)BODYPARTS.LEFTSPEARPLACEMENT];
            m_weaponCollider.gameObject.transform.position = ObjectList.Instance.EquipmentManager.EquipmentPos[(int)BODYPARTS.LEFTSPEARPLACEMENT].position;
            m_weaponCollider.gameObject.transform.rotation = ObjectList.Instance.EquipmentManager.EquipmentPos[(int)BODYPARTS.LEFTSPEARPLACEMENT].rotation;
            m_weaponRBody.isKinematic = true;
            m_weaponCollider.isTrigger = true;
            m_weaponCollider.enabled = false;

            m_hasWeapon = true;
            ObjectList.Instance.Attack1Button.interactable = true;
            ObjectList.Instance.Attack2Button.interactable = true;
            m_weaponCollider.transform.GetChild((int)BODYPARTS.ARROWCONTAINER).gameObject.SetActive(false);

            // Cancels the 5-second timer so it does not fire again after a manual pickup.
            StopCoroutine(m_autoPickupCoroutine);
        }


        /// <summary>
        /// Stores the name, writes it to the input field, locks the field and rebuilds the
        /// name-and-level label.
        /// </summary>
        public void ChangePlayerName(string p_newName)
        {
            m_name = p_newName;
            ObjectList.Instance.NameInput.text = m_name;
            ObjectList.Instance.NameInput.interactable = false;

            // An empty name falls back to the class name; for example, an empty Spartan name at
            // level 7 shows "Spartan (Level 7)".
            if (m_name != string.Empty)
            {
                // Only English uses "Level"; every other language takes the "Niveau" wording.
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.NameLevelText.text = m_name + " (Level " +
                        ObjectList.Instance.MainManager.CurrentLevel + ")";
                else
                    ObjectList.Instance.NameLevelText.text = m_name + " (Niveau " +
                        ObjectList.Instance.MainManager.CurrentLevel + ")";
            }
            else
            {
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                {
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.NameLevelText.text = "Gladiator" + " (Level " +
                            ObjectList.Instance.MainManager.CurrentLevel + ")";
                    else
                        ObjectList.Instance.NameLevelText.text = "Gladiateur" + " (Niveau " +
                            ObjectList.Instance.MainManager.CurrentLevel + ")";
                }
                else
                {
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.NameLevelText.text = "Spartan" + " (Level " +
                            ObjectList.Instance.MainManager.CurrentLevel + ")";
                    else
                        ObjectList.Instance.NameLevelText.text = "Spartiate" + " (Niveau " +
                            ObjectList.Instance.MainManager.CurrentLevel + ")";
                }
            }
        }

        /// <summary>
        /// Flips between two states on each call. Locked means no movement and m_isAttacking set,
        /// which blocks actions and regeneration; unlocked clears both. Calls must therefore come
        /// in pairs.
        /// </summary>
        private void EndGameEvent()
        {
            if (m_canMove)
            {
                m_canMove = false;
                m_isAttacking = true;
            }
            else
            {
                m_canMove = true;
                m_isAttacking = false;
            }
        }

        #endregion
    }
}
