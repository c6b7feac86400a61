/*
 * Drives a boss gladiator whose behaviour is chosen in Start from the GameObject's name. That
 * choice sets the displayed name, one special-attack type, any pooled helper objects, and stats
 * scaled by the player's win counters. FixedUpdate chases the target and, once in range, starts
 * the SpecialAttack coroutine while m_canCastSpecialAttack allows it; otherwise it uses the base
 * class's normal attack or blocks. SpecialAttack runs the chosen attack and then starts
 * SpecialAttackCooldown, which holds m_canCastSpecialAttack false for five seconds. The orb and
 * plague bosses instead start SpecialAttack once from Start and never use the cooldown, and
 * TakingDamage stops or removes special-attack objects on death.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GladiatorGame.Others;
using GladiatorGame.Manager;

namespace GladiatorGame.AI
{
    /// <summary>
    /// Shares animator, agent, HP and m_isAttacking state with BaseGladiator. m_isAttacking is
    /// written both here and around the base Attack coroutine, and FixedUpdate reads it together
    /// with m_canCastSpecialAttack to choose between chasing, a special attack and a normal attack.
    /// </summary>
    public class SemiChampion : BaseGladiator
    {
        // References (PRIVATE)
        [SerializeField]
        private List<GameObject> m_specialGameobjects = new List<GameObject>();

        // Properties (PRIVATE)
        private bool m_canCastSpecialAttack; // Indicates if the Semi-Champion is currently able to cast his special attack or not.
        /// <summary>
        /// Set once in Start by the name switch; if the name matches no case, it keeps the enum's
        /// zero value.
        /// </summary>
        private e_SPECIALATTACK m_specialAttack; // Indicates what type of special attack this Semi-Champion has.
        /// <summary>
        /// Holds either the SpecialAttack coroutine started from FixedUpdate or, for the plague
        /// boss, the PlagueCycle coroutine, so that TakingDamage can stop it on death.
        /// </summary>
        private Coroutine m_specialAttackCo; // Reference to the coroutine that governs the special attack.
        /// <summary>
        /// The object the current special attack spawned or uses: a projectile, hook, orb or slam
        /// effect, or, for the spear boss, a child that is only toggled on and off.
        /// </summary>
        private GameObject m_specialAttackInstance;
        /// <summary>
        /// Child collider whose world bounds give the x/z rectangle where PlagueCycle places plague
        /// zones; only assigned for the plague boss.
        /// </summary>
        private Collider m_plagueZoneCollider;

        /// <summary>
        /// The child indices used here and below (3, 9, 14, and 15 upward) depend on the boss's
        /// children staying in this order, so reordering them breaks these lookups.
        /// </summary>
        private void Start()
        {
            // Initializing references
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
            m_range = 2f;
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);
            m_target = GetClosestTarget("Player").transform;
            StartCoroutine(GetEquipmentReferences());
            m_isBoss = true;
            // Every boss starts able to use its special attack; for the orb and plague bosses this
            // flag stays true all fight, because SpecialAttack never clears it for them.
            m_canCastSpecialAttack = true;

            // Setting up the Boss
            switch (gameObject.name)
            {
                // GLAD_BOSS_1_BOOMERANG
                case "BoomerangChampion":
                    // Any language other than English gets the French name.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Ulius, the Boomerang Master";
                    else
                        m_nameText.text = "Ulius, le Maître du Boomerang";
                    m_specialAttack = e_SPECIALATTACK.BOOMERANG;
                    break;

                // GLAD_BOSS_2_DARTS
                case "DartsChampion":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Dartillius, the Dart Knight";
                    else
                        m_nameText.text = "Dartillius, le Chevalier aux Darts";
                    m_specialAttack = e_SPECIALATTACK.DARTS;
                    break;

                // GLAD_BOSS_3_ENERGYSLASH
                case "EnergySlashChampion":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Roman, the Fast Slasher";
                    else
                        m_nameText.text = "Roman, le Slasheur rapide";
                    m_specialAttack = e_SPECIALATTACK.ENERGYSLASH;

                    // Spawns the Energy Slashes
                    for (int i = 0; i < 60; i++)
                    {
                        // Creates all 60 slash objects as children of the boss up front, so the
                        // energy-slash attack only toggles them during the fight.
                        Instantiate(ObjectList.Instance.EnergySlash, transform);
                        // Reads each new slash back by child index 15 + i, which only matches if
                        // the boss has exactly 15 children before the first one is appended.
                        m_specialGameobjects.Add(transform.GetChild(15 + i).gameObject);
                    }
                    break;

                // GLAD_BOSS_4_HOOK
                case "HookChampion":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Hank, the Harpoon Master";
                    else
                        m_nameText.text = "Hank, le Maître du Harpon";
                    m_specialAttack = e_SPECIALATTACK.HOOK;
                    break;

                // GLAD_BOSS_5_PLASMA
                case "PlasmaChampion":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Arcanus, Master of the Orb";
                    else
                        m_nameText.text = "Arcanus, Maître de l'Orbe";
                    m_specialAttack = e_SPECIALATTACK.PLASMAORB;
                    // Starts right away, but SpecialAttack itself waits until CombatIsStarting
                    // clears.
                    StartCoroutine(SpecialAttack());
                    break;

                // GLAD_BOSS_6_GROUNDSPIKES
                case "PlagueChampion":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Morbius, the Deathbringer";
                    else
                        m_nameText.text = "Morbius, le Macabre";
                    m_specialAttack = e_SPECIALATTACK.PLAGUE;

                    // Spawns the Plagues
                    for (int i = 0; i < 5; i++)
                    {
                        // Plague zones are parented under the shared GroundSpikesParent, not the
                        // boss, and the i-th zone is read back as that parent's child i, so the
                        // parent must have no other children before this loop.
                        Instantiate(ObjectList.Instance.Plague, ObjectList.Instance.GroundSpikesParent);
                        m_specialGameobjects.Add(ObjectList.Instance.GroundSpikesParent.GetChild(i).gameObject);
                    }
                    // Same child index 3 as the feet animator; this collider's bounds define the
                    // plague spawn area.
                    m_plagueZoneCollider = transform.GetChild(3).GetComponent<Collider>();
                    StartCoroutine(SpecialAttack());
                    break;

                // GLAD_BOSS_7_GROUNDSLAM
                case "ShadowGladiator":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Shadow Gladiator";
                    else
                        m_nameText.text = "Ombre de gladiateur";
                    m_specialAttack = e_SPECIALATTACK.GROUNDSLAM;
                    break;

                // GLAD_BOSS_8_RAPIDATTACKS
                case "ShadowSpearman":
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        m_nameText.text = "Shadow Spartan";
                    else
                        m_nameText.text = "Ombre de spartiate";
                    m_specialAttack = e_SPECIALATTACK.RAPIDATTACKS;
                    // Cached here and re-fetched in SpecialAttack if the reference is null.
                    m_specialAttackInstance = transform.GetChild(14).gameObject;
                    break;
            }

            // Setting the Boss's stats
            if (m_specialAttack == e_SPECIALATTACK.GROUNDSLAM || m_specialAttack == e_SPECIALATTACK.RAPIDATTACKS)
            {
                // Boss City 3
                if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
                {
                    // Each win adds 4 to vitality and strength; for example, 3 wins give 80
                    // vitality and 42 strength before the Adjust calls.
                    m_vitality = (ObjectList.Instance.MainManager.ThirdTournamentWins * 4) + 68;
                    m_strength = (ObjectList.Instance.MainManager.ThirdTournamentWins * 4) + 30;
                    m_agility = 30;
                }
                // Boss City 5
                else
                {
                    m_vitality = (ObjectList.Instance.MainManager.ThirdCityChampionWins * 4) + 68;
                    m_strength = (ObjectList.Instance.MainManager.ThirdCityChampionWins * 4) + 30;
                    m_agility = 30;
                }
            }
            else
            {
                // City 0 Boss
                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                {
                    // For example, 2 first-tournament wins give 28 vitality, 18 strength and 10
                    // agility before adjustment.
                    m_vitality = (ObjectList.Instance.MainManager.FirstTournamentWins * 4) + 20;
                    m_strength = (ObjectList.Instance.MainManager.FirstTournamentWins * 4) + 10;
                    m_agility = 10;
                }
                // City 2 Boss
                else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                {
                    m_vitality = (ObjectList.Instance.MainManager.SecondTournamentWins * 4) + 60;
                    m_strength = (ObjectList.Instance.MainManager.SecondTournamentWins * 4) + 20;
                    m_agility = 20;
                }
                // City 4 Boss
                else
                {
                    // Any city other than CITY1 or CITY2 lands here.
                    m_vitality = (ObjectList.Instance.MainManager.ThirdTournamentWins * 4) + 90;
                    m_strength = (ObjectList.Instance.MainManager.ThirdTournamentWins * 4) + 30;
                    m_agility = 30;
                }
            }
            AdjustVitality();
            AdjustStrength();
            AdjustAgility();
            // Integer division on the adjusted stats, so a sum of 59 yields level 14.
            m_level = (m_vitality + m_strength + m_agility) / 4;
        }

        /// <summary>
        /// Every branch where the boss should not act sets Speed to 0, silences the feet audio and
        /// stops the agent.
        /// </summary>
        private void FixedUpdate()
        {
            // Besides pausing, the boss also freezes whenever the player character cannot move. In
            // the facing check below, && binds before ||: a boss other than the energy-slash one
            // turns while not attacking, and any boss turns while its special is ready. So the
            // energy-slash boss holds its facing during its own attack and its cooldown.
            if (!ObjectList.Instance.MainManager.CombatIsPaused && ObjectList.Instance.Character.CanMove)
            {
                // If alive...
                if (m_anim.GetBool("IsAlive") && m_target != null)
                {
                    // Constant LookAt
                    if (!m_isAttacking && m_specialAttack != e_SPECIALATTACK.ENERGYSLASH || m_canCastSpecialAttack)
                        transform.LookAt(m_target);
                     
                    // LookAt Camera
                    if (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                        m_canvasPivot.LookAt(ObjectList.Instance.CombatCamera.transform);

                    // If the combat is on...
                    if (ObjectList.Instance.MainManager.CombatIsOn && ObjectList.Instance.Character.IsPlayerAlive && (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced))
                    {
                        // If target is not in range, move to him
                        if (!IsInRangeOf(m_target) && (m_canCastSpecialAttack || !m_isAttacking))
                        {
                            // Chasing is allowed while idle, or while attacking if the special is
                            // ready. Combined with the lock set in TakingDamage, the energy-slash
                            // boss neither chases nor attacks during its cooldown after being hit.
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
                            // In range, the agent is not stopped here; SpecialAttack or the
                            // normal-attack branch stops it. Orb and plague bosses are excluded
                            // from starting SpecialAttack because Start already launched theirs,
                            // so for them the block and attack branches apply even though their
                            // flag stays true.
                            m_pushButton.interactable = true;

                            // If haven't done your special attack yet, do so.
                            if (m_canCastSpecialAttack && m_specialAttack != e_SPECIALATTACK.PLASMAORB && m_specialAttack != e_SPECIALATTACK.PLAGUE && !m_isAttacking)
                                m_specialAttackCo = StartCoroutine(SpecialAttack());
                            // Else if already done his special attack, just attack/block
                            else
                            {
                                // Block a random attack from player if isn't attacking
                                if ((!m_canCastSpecialAttack || m_specialAttack == e_SPECIALATTACK.PLASMAORB || m_specialAttack == e_SPECIALATTACK.PLAGUE) && (ObjectList.Instance.Character.IsAttacking && m_currentHP < m_totalHP * 0.25f))
                                    m_anim.SetBool("IsBlocking", true);
                                // If can cast normal attacks, do it.
                                else if ((!m_canCastSpecialAttack || m_specialAttack == e_SPECIALATTACK.PLASMAORB || m_specialAttack == e_SPECIALATTACK.PLAGUE) && !m_isAttacking)
                                {
                                    // Blocking is chosen instead only while the player is
                                    // attacking and HP is under a quarter of the total (for
                                    // example, 24 of 100). IsBlocking stays true until this branch
                                    // clears it on the next normal attack.
                                    m_coroutine = StartCoroutine(Attack());
                                    m_anim.SetBool("IsBlocking", false);
                                    m_agent.isStopped = true;
                                }
                            }                          
                        }
                    }
                    // If combat is not on...
                    else
                    {
                        m_anim.SetFloat("Speed", 0f);
                        m_feetAnim.SetFloat("Speed", 0f);
                        m_feetAudioSource.enabled = false;
                        m_agent.isStopped = true;
                    }
                }
                // If he's dead / doesn't exist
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

        protected override void TakingDamage(int[] p_attackInfo)
        {
            // Base damage handling runs first, so the IsAlive check below sees the state after
            // this hit.
            base.TakingDamage(p_attackInfo);

            // Stops an ENERGYSLASH boss from turning or chasing during the slash cooldown after
            // being hit, until the cooldown ends.
            if (m_specialAttack == e_SPECIALATTACK.ENERGYSLASH && !m_canCastSpecialAttack)
                m_isAttacking = true;

            if (!m_anim.GetBool("IsAlive"))
            {
                // For the plague boss this stops PlagueCycle, because SpecialAttack overwrote this
                // field with it.
                if (m_specialAttackCo != null)
                    StopCoroutine(m_specialAttackCo);

                if (m_specialAttack == e_SPECIALATTACK.PLAGUE)
                {
                    for (int i = 0; i < m_specialGameobjects.Count; i++)
                    { 
                        // Only zones still active get the message; a destroyed entry compares
                        // equal to null under Unity's overloaded check and is skipped.
                        if (m_specialGameobjects[i] != null && m_specialGameobjects[i].activeInHierarchy)
                            m_specialGameobjects[i].transform.GetChild(4).SendMessage("StopDeactivateCoroutine");
                    }              
                }
                // The rapid attacks' area is a child that a revive uses again, so it is only hidden.
                else if (m_specialAttack == e_SPECIALATTACK.RAPIDATTACKS)
                    m_specialAttackInstance.SetActive(false);
                else
                    Destroy(m_specialAttackInstance);
            }
        }

        // Behavior on each type of special attack
        IEnumerator SpecialAttack()
        {
            // If the combat is starting, wait until it ends, to start the attack.
            if (ObjectList.Instance.MainManager.CombatIsStarting)
            {
                // Polls every 0.1 s, so the attack begins up to 0.1 s after the intro flag clears.
                while (ObjectList.Instance.MainManager.CombatIsStarting)
                    yield return new WaitForSeconds(0.1f);
            }

            // Marks the boss busy so FixedUpdate starts no normal attack during the special.
            m_isAttacking = true;
            m_anim.SetBool("IsAttacking", true);
            m_agent.isStopped = true;

            // Orb and plague keep the flag true, since their SpecialAttack runs only once, from
            // Start.
            if (m_specialAttack != e_SPECIALATTACK.PLASMAORB && m_specialAttack != e_SPECIALATTACK.PLAGUE)
                m_canCastSpecialAttack = false;

            yield return new WaitForSeconds(0.5f);

            // - - - - BOOMERANG - - - - - 
            if (m_specialAttack == e_SPECIALATTACK.BOOMERANG)
            {
                m_anim.SetTrigger("SlashAttack");
                m_audioSource.clip = ObjectList.Instance.SlashSound;
                m_audioSource.Play();
                // Waits the length of whatever state animator layer 0 is in at this moment before
                // releasing the boomerang.
                yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);
                GameObject t_boomerang = Instantiate(ObjectList.Instance.Boomerang);
                m_specialAttackInstance = t_boomerang;
                t_boomerang.transform.position = transform.position;
                t_boomerang.SetActive(true);
                // The boomerang lives 5.3 s and the darts 1.9 s, whatever they hit.
                Destroy(t_boomerang, 5.3f);
            }
            // - - - - DARTS - - - - - 
            else if (m_specialAttack == e_SPECIALATTACK.DARTS)
            {
                GameObject t_darts = Instantiate(ObjectList.Instance.Darts);
                m_specialAttackInstance = t_darts;
                t_darts.transform.position = transform.position;
                t_darts.SetActive(true);
                Destroy(t_darts, 1.9f);
            }
            // - - - - ENERGYSLASH - - - - -
            else if (m_specialAttack == e_SPECIALATTACK.ENERGYSLASH)
            {
                int t_slashSelected = 0;

                // Also ends early if the boss dies. A full run is 60 slashes at 0.25 s plus six
                // 0.6 s pauses (after slashes 10, 20, …, 60), 18.6 s after the initial 0.5 s wait.
                while(t_slashSelected < 60 && m_anim.GetBool("IsAlive")) // Number of slashes = 60
                {
                    // Active Slash
                    m_anim.SetTrigger("SlashAttack");
                    m_audioSource.clip = ObjectList.Instance.SlashSound;
                    m_audioSource.Play();
                    // The slash animation plays at double speed and is reset after the 0.25 s
                    // wait.
                    m_anim.speed = 2f;
                    m_specialGameobjects[t_slashSelected].SetActive(true);
                    // Each slash's deactivation coroutine is started on the boss, not on the slash
                    // itself.
                    StartCoroutine(m_specialGameobjects[t_slashSelected].GetComponent<EnergySlash>().DeactivateSlash());
                    t_slashSelected++;
                    yield return new WaitForSeconds(0.25f);
                    m_anim.speed = 1f;

                    // LookAt player every 10 Slashes
                    if (t_slashSelected % 10 == 0)
                    {
                        // Turns toward the target only after every tenth slash, so slashes fire in
                        // fixed directions in batches of ten.
                        yield return new WaitForSeconds(0.6f);
                        transform.LookAt(m_target);
                    }
                }            
            }
            // - - - - HOOK - - - - - 
            else if (m_specialAttack == e_SPECIALATTACK.HOOK)
            {
                yield return new WaitForSeconds(0.75f);
                m_specialAttackInstance = Instantiate(ObjectList.Instance.Hook, transform.position, transform.rotation);
                Animator t_anim = m_specialAttackInstance.GetComponent<Animator>();
                m_specialAttackInstance.SetActive(true);
                m_specialAttackInstance.transform.LookAt(m_target);
                // Waits the hook's current animation length, then triggers Reverse and destroys
                // the hook at the end of the frame.
                yield return new WaitForSeconds(t_anim.GetCurrentAnimatorStateInfo(0).length);
                t_anim.SetTrigger("Reverse");
                transform.LookAt(m_target);
                yield return new WaitForEndOfFrame();
                Destroy(m_specialAttackInstance);
            }
            // - - - - PLASMAORB - - - - - 
            else if (m_specialAttack == e_SPECIALATTACK.PLASMAORB)
            {
                m_anim.SetBool("IsCelebrating", true);
                yield return new WaitForSeconds(2f);
                m_anim.SetBool("IsCelebrating", false);
                // The orb spawns 1 unit along world x and 0.5 up from the boss and is not
                // destroyed here; only the death branch in TakingDamage destroys it.
                m_specialAttackInstance = Instantiate(ObjectList.Instance.PlasmaOrb, transform.position + new Vector3(1f,0.5f,0f), transform.rotation);
                m_specialAttackInstance.SetActive(true);
            }
            // - - - - PLAGUE - - - - - 
            else if (m_specialAttack == e_SPECIALATTACK.PLAGUE)
            {
                // PlagueCycle runs on its own, and SpecialAttack finishes right after starting it,
                // releasing m_isAttacking.
                m_specialAttackCo = StartCoroutine(PlagueCycle());
            }
            // - - - - GROUNDSLAM - - - - - 
            else if (m_specialAttack == e_SPECIALATTACK.GROUNDSLAM)
            {
                m_anim.SetTrigger("SpecialAttack");
                yield return new WaitForSeconds(0.54f);
                // The slam effect is parented to the boss, so it follows him for the 2 s before it
                // is destroyed.
                GameObject t_groundSmash = Instantiate(ObjectList.Instance.GroundSmash, transform);
                t_groundSmash.SetActive(true);
                m_specialAttackInstance = t_groundSmash;
                yield return new WaitForSeconds(2f);
                Destroy(t_groundSmash);
            }
            // - - - - RAPIDATTACKS - - - - - 
            else if (m_specialAttack == e_SPECIALATTACK.RAPIDATTACKS)
            {
                // Re-fetches child 14 if the cached reference is null.
                if (m_specialAttackInstance == null)
                    m_specialAttackInstance = transform.GetChild(14).gameObject;

                m_anim.SetTrigger("SpecialAttack");
                m_specialAttackInstance.SetActive(true);

                // The area stays active for one state length of animator layer 0.
                yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);

                m_specialAttackInstance.SetActive(false);
            }

            // Cooldown of his special attack
            if (m_specialAttack != e_SPECIALATTACK.PLASMAORB && m_specialAttack != e_SPECIALATTACK.PLAGUE)
                StartCoroutine(SpecialAttackCooldown());

            // Releasing these lets FixedUpdate resume. The cooldown started just above keeps
            // m_canCastSpecialAttack false, so normal attacks happen in the meantime.
            m_isAttacking = false;
            m_anim.SetBool("IsAttacking", false);
            m_agent.isStopped = false;
        }

        // Revives the Shadow Gladiator
        private void ReviveShadow()
        {
            // Restores alive state, full HP, the collider and the special attack, so the shadow
            // boss fights again as at the start; the health bar is refilled to 1.
            m_anim.SetBool("IsAlive", true);
            m_feetAnim.SetBool("IsAlive", true);
            m_currentHP = m_totalHP;
            m_healthBar.fillAmount = (float)m_currentHP / (float)m_totalHP;
            GetComponent<Collider>().enabled = true;
            m_isAttacking = false;
            m_canCastSpecialAttack = true;
        }

        // Cycle for the Plague's Special Attack
        IEnumerator PlagueCycle()
        {
            // Plague Counter (to control which to shoot next)
            int t_plagueIndex = 0;
            float t_randomPosX = 0f;
            float t_randomPosZ = 0f;

            // Stops once the boss is no longer alive; the first zone appears 3 s after the cycle
            // starts.
            while (m_anim.GetBool("IsAlive"))
            {
                yield return new WaitForSeconds(3f);

                // Sets the spell to an place on the ground of the whole area surrounding the spawn
                t_randomPosX = Random.Range(m_plagueZoneCollider.bounds.min.x, m_plagueZoneCollider.bounds.max.x);
                t_randomPosZ = Random.Range(m_plagueZoneCollider.bounds.min.z, m_plagueZoneCollider.bounds.max.z);
                // Zones are placed at world height 0, whatever the collider's y.
                m_specialGameobjects[t_plagueIndex].transform.position = new Vector3(t_randomPosX, 0f, t_randomPosZ);

                // Activates the spell
                m_specialGameobjects[t_plagueIndex].SetActive(true);
                // Child 4 of each zone holds the Plague component whose coroutine later
                // deactivates it; TakingDamage sends StopDeactivateCoroutine to the same child on
                // death.
                StartCoroutine(m_specialGameobjects[t_plagueIndex].transform.GetChild(4).GetComponent<Plague>().DeactivatePlagueZone());

                // Counts to the next plague
                t_plagueIndex++;
                // Round-robin reuse: with five zones, index 4 advances to 5 and wraps to 0, so a
                // zone may be moved while still active.
                if (t_plagueIndex == m_specialGameobjects.Count)
                    t_plagueIndex = 0;
            }
        }

        // Begins the "cooldown" of the Boss's Special Attack
        IEnumerator SpecialAttackCooldown()
        {
            m_canCastSpecialAttack = false;
            // Once the 5 s pass, FixedUpdate starts the special again when the target is in range
            // and the boss is idle.
            yield return new WaitForSeconds(5f);
            m_canCastSpecialAttack = true;
            // An ENERGYSLASH boss held still by a hit in the cooldown acts again, unless a normal
            // attack runs.
            if (m_specialAttack == e_SPECIALATTACK.ENERGYSLASH && !m_anim.GetBool("IsAttacking"))
                m_isAttacking = false;
        }

        // Returns the current Special Attack being performed by this boss
        public e_SPECIALATTACK CurrentSpecialAttack
        {
            // Exposes the attack type fixed in Start.
            get { return m_specialAttack; }
        }
    }
}
