/*
 * Runs one arena fight from setup to result. PrepareCombat chooses enemy tiers and counts for the
 * requested combat type and asks the mob pooler for them. It then places every first-wave mob at
 * once for a free-for-all, spawns the first blacksmith-challenge mob with a countdown, or starts
 * the first of up to three waves. CheckCurrentWaveState is the re-entry point after each change:
 * it reports a loss if the player is dead; otherwise it marks a wave cleared and spawns the next
 * one, spawns the next challenge mob, or reports a win to MainManager through CombatOver. The wave
 * lists and cleared flags are shared by every step, and this class never adds to the three wave
 * lists: it only reads, positions and clears them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GladiatorGame.Pooling;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// Being a MonoBehaviour lets it run the timer and introduction coroutines with StartCoroutine;
    /// every other object it touches is reached through the ObjectList singleton.
    /// </summary>
    public class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// Mobs of the first wave; in a free-for-all these are all placed at once by
        /// SpawnFreeForAll instead of being spawned as a wave.
        /// </summary>
        private List<GameObject> m_wave1Mobs = new List<GameObject>();
        private List<GameObject> m_wave2Mobs = new List<GameObject>();
        /// <summary>
        /// Mobs of the third and final wave; the blacksmith challenge also takes its mobs from this
        /// list one at a time, indexed by m_challengeKills.
        /// </summary>
        private List<GameObject> m_lastWaveMobs = new List<GameObject>();
        /// <summary>
        /// Gets the player when a free-for-all is prepared; ClearAllWaves empties it without
        /// destroying its entries.
        /// </summary>
        private List<GameObject> m_freeForAllSurvivors = new List<GameObject>();

        /// <summary>
        /// Tier counts rolled for a NORMAL fight, with FREEFORALL setting the elite count to 9;
        /// PrepareCombat zeroes both first because the roll only ever increments them.
        /// </summary>
        private int m_nbTrashForCombat;
        private int m_nbElitesForCombat;

        /// <summary>
        /// Number of challenge mobs spawned so far, which is also the index in LastWaveMobs of the
        /// next one; CombatTypes resets it to 0 before the first spawn.
        /// </summary>
        private int m_challengeKills;

        /// <summary>
        /// True while BossIntroduction is running, and read from outside through
        /// BossIsBeingIntroduced.
        /// </summary>
        bool m_bossIsBeingIntroduced;
        bool m_isFreeForAll;
        /// <summary>
        /// Set only by WaveClearEvent and reset by PrepareCombat; ActivateNextWave picks the wave
        /// to spawn from these two flags, and the third wave has no flag because clearing it ends
        /// the fight.
        /// </summary>
        bool m_wave1HasBeenCleared;
        bool m_wave2HasBeenCleared;

        e_COMBATTYPES m_currentCombatType;

        /// <summary>
        /// Handle of the running ChallengeTimer, kept so that CheckCurrentWaveState can stop it
        /// when the challenge is won or the player dies.
        /// </summary>
        Coroutine m_blacksmithTimerCo;

        //SETUP COMBAT
        public void PrepareCombat(e_COMBATTYPES p_combatType)
        {
            // Zeroed here because CombatTypes only adds to these counters in the NORMAL branch, so
            // counts from a previous fight would otherwise carry over.
            m_nbTrashForCombat = 0;
            m_nbElitesForCombat = 0;

            // Each case records the type and the free-for-all flag before CombatTypes requests
            // mobs; a value with no case leaves both fields as the previous fight set them and
            // requests nothing.
            switch (p_combatType)
            {
                case e_COMBATTYPES.NORMAL:
                    m_isFreeForAll = false;
                    m_currentCombatType = e_COMBATTYPES.NORMAL;
                    CombatTypes(m_currentCombatType);
                    break;
                case e_COMBATTYPES.FREEFORALL:
                    m_isFreeForAll = true;
                    // The player starts out as a survivor; this list is emptied only by
                    // ClearAllWaves, not here.
                    m_freeForAllSurvivors.Add(ObjectList.Instance.Player);
                    m_currentCombatType = e_COMBATTYPES.FREEFORALL;
                    CombatTypes(m_currentCombatType);
                    break;
                case e_COMBATTYPES.TOURNAMENT:
                    m_isFreeForAll = false;
                    m_currentCombatType = e_COMBATTYPES.TOURNAMENT;
                    CombatTypes(m_currentCombatType);
                    break;
                case e_COMBATTYPES.CHAMPION:
                    m_isFreeForAll = false;
                    m_currentCombatType = e_COMBATTYPES.CHAMPION;
                    CombatTypes(m_currentCombatType);
                    break;
                case e_COMBATTYPES.BLACKSMITHCHALLENGE:
                    m_isFreeForAll = false;
                    m_currentCombatType = e_COMBATTYPES.BLACKSMITHCHALLENGE;
                    CombatTypes(m_currentCombatType);
                    break;
                case e_COMBATTYPES.TUTORIAL:
                    m_isFreeForAll = false;
                    m_currentCombatType = e_COMBATTYPES.TUTORIAL;
                    CombatTypes(m_currentCombatType);
                    break;
            }

            // Reset after the mobs are requested but before any spawning, since ActivateNextWave
            // chooses wave 1 only while m_wave1HasBeenCleared is false.
            m_wave1HasBeenCleared = false;
            m_wave2HasBeenCleared = false;

            // Free-for-all and the challenge place mobs directly instead of going through the wave
            // sequence; every other type starts that sequence with ActivateNextWave.
            if (p_combatType == e_COMBATTYPES.FREEFORALL)
            {
                SpawnFreeForAll();
            }
            else if (p_combatType == e_COMBATTYPES.BLACKSMITHCHALLENGE)
            {
                SpawnBlacksmithChallenge();
            }
            else
            {
                ActivateNextWave();
            }
        }

        /// <summary>
        /// Decides tiers and counts for each combat type and requests them from WavesMobPooler; the
        /// mobs are placed afterwards by the spawn step in PrepareCombat.
        /// </summary>
        private void CombatTypes(e_COMBATTYPES p_type) //Set up wwhat mobs need to be spawned
        {
            if (p_type == e_COMBATTYPES.NORMAL)
            {
                int t_rng;

                //Fill the waves with enemies adn set their tier
                for (int i = 0; i < 6; i++)
                {
                    // Random.Range with int arguments excludes the maximum, so t_rng is 0 to 4 and
                    // each of the six slots is trash with a chance of 4 in 5. Example: rolls 0, 4,
                    // 2, 4, 1, 3 give 4 trash and 2 elites.
                    t_rng = Random.Range(0, 5);

                    if (t_rng < 4)
                    {
                        m_nbTrashForCombat++;
                    }
                    else
                    {
                        m_nbElitesForCombat++;
                    }
                }
                // The rolled counts are used only once CombatWonCity1 reaches 10. Below 3 wins the
                // fight is always 3 trash, from 3 to 9 wins it is 4 trash, and in both cases the
                // rolls are ignored.
                if (ObjectList.Instance.MainManager.CombatWonCity1 < 3)
                {
                    ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.TRASH, 3);
                }
                else if (ObjectList.Instance.MainManager.CombatWonCity1 < 10)
                {
                    ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.TRASH, 4);
                }
                else
                {
                    // A tier whose count came out at zero is not requested; for example, six rolls
                    // under 4 give 6 trash and no elite call.
                    if (m_nbTrashForCombat > 0)
                        ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.TRASH, m_nbTrashForCombat);
                    if (m_nbElitesForCombat > 0)
                        ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.ELITE, m_nbElitesForCombat);
                }
            }
            else if (p_type == e_COMBATTYPES.FREEFORALL)
            {
                //Fill the waves with enemies and set their tier
                m_nbElitesForCombat = 9;
                ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.ELITE, m_nbElitesForCombat);
            }
            else if (p_type == e_COMBATTYPES.TOURNAMENT)
            {
                //Fill the waves with enemies and set their tier
                ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.SEMICHAMPION, 2);

                // Two semi-champions and one champion are requested; ActivateNextWave runs a boss
                // introduction for each wave of a tournament.
                ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.CHAMPION, 1);
            }
            else if (p_type == e_COMBATTYPES.CHAMPION)
            {
                //Fill the waves with enemies and set their tier
                ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.CHAMPION, 1);
            }
            else if (p_type == e_COMBATTYPES.BLACKSMITHCHALLENGE)
            {
                //Fill the waves with enemies and set their tier
                m_challengeKills = 0;
                // One trash mob is requested per required kill, and the counter is reset just
                // before because SpawnBlacksmithChallenge uses it as the list index.
                ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.TRASH, ObjectList.Instance.ShopManager.BlacksmithChallengeKills);
                // The countdown starts here, before PrepareCombat spawns the first challenge mob.
                m_blacksmithTimerCo = StartCoroutine(ChallengeTimer());
            }
            else if (p_type == e_COMBATTYPES.TUTORIAL)
            {
                ObjectList.Instance.WavesMobPooler.MobsPooling(e_ENEMYTIER.TRASH, 4);
            }
        }

        /// <summary>
        /// Counts the blacksmith challenge time down on screen and declares a loss if time runs out
        /// before the required kills. The text is rebuilt in English or French from the current
        /// language on every update.
        /// </summary>
        private IEnumerator ChallengeTimer()
        {
            float t_time = ObjectList.Instance.ShopManager.BlacksmithChallengeTime;

            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                ObjectList.Instance.BlacksmithChallengeTimerText.text = "Time Left: " + t_time + " seconds";
            }
            else
            {
                ObjectList.Instance.BlacksmithChallengeTimerText.text = "Temps restant: " + t_time + " secondes";
            }
            ObjectList.Instance.BlacksmithChallengePanel.gameObject.SetActive(true);
            // The countdown begins only after this fixed six-second wait, so a challenge of t
            // seconds lasts about t + 6 seconds of game time.
            yield return new WaitForSeconds(6f);

            // Example: a time of 3 shows 3, then 2, 1 and 0 one second apart, and the loop ends
            // once the value reaches 0.
            while (t_time > 0)
            {
                yield return new WaitForSeconds(1f);
                // A forfeit ends the fight without stopping this timer, so it stops itself then.
                if (!ObjectList.Instance.MainManager.CombatIsOn)
                {
                    yield break;
                }
                t_time--;
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    ObjectList.Instance.BlacksmithChallengeTimerText.text = "Time Left: " + t_time + " seconds";
                }
                else
                {
                    ObjectList.Instance.BlacksmithChallengeTimerText.text = "Temps restant: " + t_time + " secondes";
                }
            }

            // CombatIsOn is checked so that a timer still running after the fight has ended cannot
            // send a second result. m_challengeKills counts mobs spawned, so the last one spawned
            // must also be dead.
            if (ObjectList.Instance.MainManager.CombatIsOn == true && (m_challengeKills < ObjectList.Instance.ShopManager.BlacksmithChallengeKills || LastWaveMobs[m_challengeKills - 1].GetComponent<Animator>().GetBool("IsAlive")))
            {
                // Only the loss is reported here; a win is reported by CheckCurrentWaveState,
                // which also stops this coroutine.
                ObjectList.Instance.MainManager.SendMessage("CombatOver", e_COMBATRESULT.LOST, SendMessageOptions.RequireReceiver);
            }
        }

        /// <summary>
        /// Places wave-one mob i at FreeForAllSpawns[i + 1], so spawn point 0 is never used and the
        /// array needs at least one more entry than there are wave-one mobs. Outside CITY1 the same
        /// points are shifted 63 units along negative x.
        /// </summary>
        private void SpawnFreeForAll() //Spawn a mob in each zone manually
        {
            for (int i = 0; i < m_wave1Mobs.Count; i++)
            {
                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                {
                    m_wave1Mobs[i].transform.position = ObjectList.Instance.FreeForAllSpawns[i + 1].position;
                }
                else
                {
                    m_wave1Mobs[i].transform.position = ObjectList.Instance.FreeForAllSpawns[i + 1].position - new Vector3(63f, 0f, 0f);
                }
                m_wave1Mobs[i].SetActive(true);
            }
        }

        private void SpawnBlacksmithChallenge()
        {
            // The range excludes the maximum, so t_rng covers every spawn index. A 0 is then moved
            // to 1, which keeps point 0 unused and gives point 1 twice the chance of any other.
            // Example: with 5 points, 0 to 4 are drawn and point 1 is chosen 2 times in 5.
            int t_rng = Random.Range(0, ObjectList.Instance.FreeForAllSpawns.Length);
            if (t_rng == 0)
            {
                t_rng++;
            }
            if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
            {
                LastWaveMobs[m_challengeKills].transform.position = ObjectList.Instance.FreeForAllSpawns[t_rng].position;
            }
            else
            {
                LastWaveMobs[m_challengeKills].transform.position = ObjectList.Instance.FreeForAllSpawns[t_rng].position - new Vector3(63f, 0f, 0f);
            }
            LastWaveMobs[m_challengeKills].SetActive(true);

            // IsAlive is set on the mob's own Animator and on the Animator of its child at index
            // 3; ChallengeTimer reads the mob's own IsAlive to decide whether the last mob is
            // still fighting.
            LastWaveMobs[m_challengeKills].GetComponent<Animator>().SetBool("IsAlive", true);
            LastWaveMobs[m_challengeKills].transform.GetChild(3).GetComponent<Animator>().SetBool("IsAlive", true);

            // The text is written before the increment, so it shows kills completed. The first
            // spawn shows 0/N, and after the last spawn the counter equals N.
            ObjectList.Instance.BlacksmithChallengeKillAmountText.text = m_challengeKills + "/" + ObjectList.Instance.ShopManager.BlacksmithChallengeKills;
            m_challengeKills++;
        }

        /// <summary>
        /// Picks the first wave whose cleared flag is false and whose list is not empty; wave 3
        /// also needs both earlier flags. The choice depends only on those flags and counts, so a
        /// wave must be marked cleared before the next call, or the same branch is taken again.
        /// </summary>
        public void ActivateNextWave() //Spawn the next wave with each mobs taunting and introducing themselves
        {
            if (m_wave1HasBeenCleared == false && m_wave1Mobs.Count != 0) //WAVE 1
            {
                StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(m_wave1Mobs, e_SPAWNTYPE.MOB, 1));

                // Tournament and champion fights open with the player and boss introductions
                // running together. BossIntroduction(1) lasts 0.1 + 5.9 = 6 seconds, matching
                // PlayerIntroduction.
                if (m_currentCombatType == e_COMBATTYPES.TOURNAMENT || m_currentCombatType == e_COMBATTYPES.CHAMPION)
                {
                    StartCoroutine(PlayerIntroduction());
                    StartCoroutine(BossIntroduction(1));
                }
                else if (m_currentCombatType == e_COMBATTYPES.TUTORIAL)
                {
                    // Tutorial fights show info panel 0 here, panel 2 with wave 2 and panel 3 with
                    // wave 3.
                    ObjectList.Instance.TutorialManager.CombatInfoPanel(0);
                }
            }
            else if (m_wave2HasBeenCleared == false && m_wave2Mobs.Count != 0) //WAVE 2
            {
                StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(m_wave2Mobs, e_SPAWNTYPE.MOB, 2));

                // In a tournament each later wave gets its own boss introduction. Until the player
                // has won this city's tournament once, the player is also healed and respawned,
                // the camera is reset, and movement is briefly disabled.
                if (m_currentCombatType == e_COMBATTYPES.TOURNAMENT)
                {
                    StartCoroutine(BossIntroduction(2));

                    // The win counter checked is the one for the current city; in CITY2 and CITY3
                    // the camera start is shifted by the same 63 units as the spawn points.
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1 && ObjectList.Instance.MainManager.FirstTournamentWins < 1)
                    {
                        ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                        StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene, e_SPAWNTYPE.PLAYER, 0));
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos;
                        StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
                    }
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2 && ObjectList.Instance.MainManager.SecondTournamentWins < 1)
                    {
                        ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                        StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene, e_SPAWNTYPE.PLAYER, 0));
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63f, 0f, 0f);
                        StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
                    }
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3 && ObjectList.Instance.MainManager.ThirdTournamentWins < 1)
                    {
                        ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                        StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene, e_SPAWNTYPE.PLAYER, 0));
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63f, 0f, 0f);
                        StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
                    }
                }
                else if (m_currentCombatType == e_COMBATTYPES.TUTORIAL)
                {
                    ObjectList.Instance.TutorialManager.CombatInfoPanel(2);
                }
            }
            else if (m_wave1HasBeenCleared == true && m_wave2HasBeenCleared == true && m_lastWaveMobs.Count != 0) //WAVE 3
            {
                // Wave 3 is reached either after wave 2 clears or, when wave 2 is empty, after
                // CheckCurrentWaveState marks that empty wave cleared.
                StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(m_lastWaveMobs, e_SPAWNTYPE.MOB, 3));
                if (m_currentCombatType == e_COMBATTYPES.TOURNAMENT)
                {
                    StartCoroutine(BossIntroduction(3));

                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1 && ObjectList.Instance.MainManager.FirstTournamentWins < 1)
                    {
                        ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                        StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene, e_SPAWNTYPE.PLAYER, 0));
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos;
                        StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
                    }
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2 && ObjectList.Instance.MainManager.SecondTournamentWins < 1)
                    {
                        ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                        StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene, e_SPAWNTYPE.PLAYER, 0));
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63f, 0f, 0f);
                        StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
                    }
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3 && ObjectList.Instance.MainManager.ThirdTournamentWins < 1)
                    {
                        ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                        StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene, e_SPAWNTYPE.PLAYER, 0));
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63f, 0f, 0f);
                        StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
                    }
                }
                else if (m_currentCombatType == e_COMBATTYPES.TUTORIAL)
                {
                    // The tutorial restores health and stamina only before its last wave.
                    ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                    ObjectList.Instance.TutorialManager.CombatInfoPanel(3);
                }
            }
            else //If all mobs of a wave are dead
            {
                // Reached when the chosen wave's list is empty or all waves are done. Example:
                // with wave 1 cleared and wave 2 empty, the code falls through to here.
                // CheckCurrentWaveState then counts 0 mobs in wave 2, marks it cleared and calls
                // back in to start wave 3.
                CheckCurrentWaveState();
            }
        }

        /// <summary>
        /// Player death is checked first, so it takes priority over a wave clearing on the same
        /// call.
        /// </summary>
        public void CheckCurrentWaveState() //100% verif => check the state of the current wave
        {
            int t_mobLeft = 0;

            if (ObjectList.Instance.Character.IsPlayerAlive == false)
            {
                // The loss is reported before the player is revived; with RequireReceiver, Unity
                // logs an error if MainManager has no CombatOver method.
                ObjectList.Instance.MainManager.SendMessage("CombatOver", e_COMBATRESULT.LOST, SendMessageOptions.RequireReceiver);
                ObjectList.Instance.Character.SendMessage("ReviveCharacter");
                if (m_currentCombatType == e_COMBATTYPES.BLACKSMITHCHALLENGE)
                {
                    // Stopping the countdown ends it together with the fight, instead of leaving
                    // it to its own CombatIsOn check.
                    StopCoroutine(m_blacksmithTimerCo);
                }
            }
            else if (m_currentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
            {
                // A wave is checked only while the fight is on or starting. A mob counts as
                // remaining while its GameObject is active in the hierarchy, so a defeated mob has
                // to be deactivated before this check sees the wave as cleared.
                if (!m_wave1HasBeenCleared && (ObjectList.Instance.MainManager.CombatIsOn || ObjectList.Instance.MainManager.CombatIsStarting)) //If first wave still on
                {
                    foreach (GameObject mob in m_wave1Mobs)
                    {
                        if (mob.activeInHierarchy)
                        {
                            t_mobLeft++;
                        }
                    }
                    if (t_mobLeft == 0)
                    {
                        // The flag is set before ActivateNextWave because that method picks the
                        // wave from these flags.
                        WaveClearEvent(1);
                        ActivateNextWave();
                    }
                }
                else if (m_wave1HasBeenCleared && !m_wave2HasBeenCleared && (ObjectList.Instance.MainManager.CombatIsOn || ObjectList.Instance.MainManager.CombatIsStarting)) //if second wave still on
                {
                    foreach (GameObject mob in m_wave2Mobs)
                    {
                        if (mob.activeInHierarchy)
                        {
                            t_mobLeft++;
                        }
                    }
                    if (t_mobLeft == 0)
                    {
                        WaveClearEvent(2);
                        ActivateNextWave();
                    }
                }
                else if (m_wave1HasBeenCleared && m_wave2HasBeenCleared && (ObjectList.Instance.MainManager.CombatIsOn || ObjectList.Instance.MainManager.CombatIsStarting)) //If last wave is on
                {
                    // The last wave has no cleared flag; emptying it ends the fight.
                    foreach (GameObject mob in m_lastWaveMobs)
                    {
                        if (mob.activeInHierarchy)
                        {
                            t_mobLeft++;
                        }
                    }
                    if (t_mobLeft == 0)
                    {
                        // Potion buttons are made non-interactable before the win is sent.
                        ObjectList.Instance.HealthPotionButton.interactable = false;
                        ObjectList.Instance.StaminaPotionButton.interactable = false;
                        ObjectList.Instance.MainManager.SendMessage("CombatOver", e_COMBATRESULT.WON, SendMessageOptions.RequireReceiver);
                    }
                }
            }
            else
            {
                // Each call spawns the next mob while fewer than the target have been spawned,
                // without counting active mobs, so this branch relies on being called once per
                // defeated mob.
                if (m_challengeKills < ObjectList.Instance.ShopManager.BlacksmithChallengeKills)
                {
                    SpawnBlacksmithChallenge();
                }
                else
                {
                    // Once the target is reached, the text is refreshed to show N/N, then the win
                    // is reported and the countdown stopped.
                    ObjectList.Instance.BlacksmithChallengeKillAmountText.text = m_challengeKills + "/" + ObjectList.Instance.ShopManager.BlacksmithChallengeKills;
                    ObjectList.Instance.MainManager.SendMessage("CombatOver", e_COMBATRESULT.WON, SendMessageOptions.RequireReceiver);
                    StopCoroutine(m_blacksmithTimerCo);
                }
            }
        }

        /// <summary>
        /// Does anything only once CombatIsOn is false, so a call during a fight has no effect.
        /// Mobs are destroyed one at a time with a 0.01-second wait after each, so six mobs take at
        /// least six waits. The lists keep their destroyed entries until all three loops finish and
        /// are then cleared together.
        /// </summary>
        public IEnumerator ClearAllWaves() //Clear all mobs from waves when fight forfeit
        {
            if (ObjectList.Instance.MainManager.CombatIsOn == false)
            {
                foreach (GameObject t_mob in m_wave1Mobs)
                {
                    Destroy(t_mob);

                    yield return new WaitForSeconds(0.01f);
                }

                foreach (GameObject t_mob in m_wave2Mobs)
                {
                    Destroy(t_mob);

                    yield return new WaitForSeconds(0.01f);
                }

                foreach (GameObject t_mob in m_lastWaveMobs)
                {
                    Destroy(t_mob);

                    yield return new WaitForSeconds(0.01f);
                }

                m_wave1Mobs.Clear();
                m_wave2Mobs.Clear();
                m_lastWaveMobs.Clear();
                // Survivors are only removed from the list, never destroyed, so the player added
                // by PrepareCombat is not destroyed here.
                m_freeForAllSurvivors.Clear();
            }
        }

        /// <summary>
        /// Shows the boss camera for the given boss number and hides the combat controls until it
        /// ends; BossIsBeingIntroduced is true for the whole time.
        /// </summary>
        private IEnumerator BossIntroduction(int p_boss) //Set up the boss introduction
        {
            m_bossIsBeingIntroduced = true;

            ObjectList.Instance.BossIntroductionCamera.gameObject.SetActive(true);
            ObjectList.Instance.BossIntroduction.SendMessage("TargetBoss", p_boss, SendMessageOptions.RequireReceiver);

            yield return new WaitForSeconds(0.1f); //Delay for the animation to change

            // Controls are hidden only after the 0.1-second wait.
            ObjectList.Instance.Attack1Button.gameObject.SetActive(false);
            ObjectList.Instance.Attack2Button.gameObject.SetActive(false);
            ObjectList.Instance.BlockButton.gameObject.SetActive(false);
            ObjectList.Instance.SpecialAttackButton.gameObject.SetActive(false);
            ObjectList.Instance.HealthPotionButton.gameObject.SetActive(false);
            ObjectList.Instance.StaminaPotionButton.gameObject.SetActive(false);

            // During wave 1 the joystick is hidden too and the wait is 5.9 seconds, 6 in total,
            // the same as PlayerIntroduction. Later waves keep the joystick and wait 3 seconds,
            // 3.1 in total.
            if (!m_wave1HasBeenCleared)
            {
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                yield return new WaitForSeconds(5.9f);
                ObjectList.Instance.Joystick.gameObject.SetActive(true);
            }
            else
            {
                yield return new WaitForSeconds(3f);
            }

            ObjectList.Instance.BossIntroductionCamera.gameObject.SetActive(false);

            ObjectList.Instance.Attack1Button.gameObject.SetActive(true);
            ObjectList.Instance.Attack2Button.gameObject.SetActive(true);
            ObjectList.Instance.BlockButton.gameObject.SetActive(true);

            // The special attack comes back only after a first tournament win or for the SPARTAN
            // class; the other controls always come back.
            if (ObjectList.Instance.MainManager.FirstTournamentWins > 0 || ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN)
            {
                ObjectList.Instance.SpecialAttackButton.gameObject.SetActive(true);
            }

            ObjectList.Instance.HealthPotionButton.gameObject.SetActive(true);
            ObjectList.Instance.StaminaPotionButton.gameObject.SetActive(true);

            m_bossIsBeingIntroduced = false;
        }

        /// <summary>
        /// Shows the player camera for 6 seconds, passing 0 as the target, then starts
        /// MainManager's LogoTransition as a coroutine on this component.
        /// </summary>
        private IEnumerator PlayerIntroduction() //Set up the player introduction
        {
            ObjectList.Instance.PlayerIntroductionCamera.gameObject.SetActive(true);
            ObjectList.Instance.PlayerIntroduction.SendMessage("TargetBoss", 0, SendMessageOptions.RequireReceiver);
            yield return new WaitForSeconds(6f);
            ObjectList.Instance.PlayerIntroductionCamera.gameObject.SetActive(false);
            StartCoroutine(ObjectList.Instance.MainManager.LogoTransition());
        }

        /// <summary>
        /// Only waves 1 and 2 have flags; any other number logs a message and changes nothing.
        /// </summary>
        private void WaveClearEvent(int p_wave)
        {
            switch (p_wave)
            {
                case 1:
                    m_wave1HasBeenCleared = true;
                    break;
                case 2:
                    m_wave2HasBeenCleared = true;
                    break;
                default:
                    Debug.Log("1-2");
                    break;
            }
        }

        public bool BossIsBeingIntroduced
        {
            get { return m_bossIsBeingIntroduced; }
        }

        public bool IsFreeForAll
        {
            get { return m_isFreeForAll; }
        }

        public e_COMBATTYPES CurrentCombatType
        {
            get { return m_currentCombatType; }
        }

        /// <summary>
        /// The list properties return the lists themselves, not copies, so any change made through
        /// them is seen by this class.
        /// </summary>
        public List<GameObject> Wave1Mobs
        {
            get { return m_wave1Mobs; }
        }

        public List<GameObject> Wave2Mobs
        {
            get { return m_wave2Mobs; }
        }

        public List<GameObject> LastWaveMobs
        {
            get { return m_lastWaveMobs; }
        }

        public List<GameObject> FreeForAllSurvivors
        {
            get { return m_freeForAllSurvivors; }
        }
    }
}
