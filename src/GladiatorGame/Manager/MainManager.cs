/*
 * Runs one game session from a single MonoBehaviour. _Start sets fresh defaults, hooks the
 * reward-video events and then either loads a save or starts character creation. RequestCombat
 * prices the fight and places the camera, CombatIncoming builds the arena and plays the intro, and
 * CombatOver settles gold, experience, win counters and achievements before CombatOverMenu brings
 * the player back to town. Every scene object and other manager is reached through
 * ObjectList.Instance, so most methods toggle shared UI or send messages. The menu methods toggle
 * on whether their panel is already active, and the flags m_combatIsStarting, m_combatIsOn,
 * m_combatIsPaused and m_combatIsOver mark the fight phase that the other methods check.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System.IO;
using System.Collections;

namespace GladiatorGame.Manager
{
    /// <summary>
    ///     Manages the game's flow: combat, rewards, menus and settings
    /// </summary>
    public class MainManager : MonoBehaviour
    {
        /// <summary>
        /// Counts normal fights won in each city. Tournament and champion wins have their own
        /// counters, and tutorial or blacksmith challenge wins add to none of these. The sum of the
        /// three is integer-divided by 3 to scale gold and experience, so both rewards rise after
        /// every third normal win.
        /// </summary>
        int m_combatWonCity1;
        int m_combatWonCity2;
        int m_combatWonCity3;
        int m_firstTournamentWins;
        int m_secondTournamentWins;
        int m_thirdTournamentWins;
        /// <summary>
        /// Counts only Normal and FreeForAll losses. Forfeits of those fight types count too,
        /// because Forfeit goes through CombatOver with a loss.
        /// </summary>
        int m_combatLost;
        /// <summary>
        /// Gold the current fight pays if it is won. RequestCombat sets it before the fight,
        /// HealthRemainingBonus multiplies it on a win, and a loss sets it to 0.
        /// </summary>
        int m_goldForCombat;
        /// <summary>
        /// Gold total. GoldSpent raises it back to 0 after any deduction that would leave it
        /// negative.
        /// </summary>
        int m_goldAmount;
        int m_firstCityChampionWins;
        int m_secondCityChampionWins;
        int m_thirdCityChampionWins;
        int m_currentLevel;
        int m_currentEXPGained;
        /// <summary>
        /// Experience needed for the next level, counted from 0 after each level-up. It is
        /// recomputed on each level gained and taken as stored when a save is loaded.
        /// </summary>
        int m_expRequiredToLevel;
        int m_talentPointsAvailable;
        int m_statsPointsAvailable;
        /// <summary>
        /// Stays 0 until the tutorial fight is won, then becomes 1. While it is 0 and the player
        /// has fewer than 3 city-one wins, CombatOverMenu offers the tutorial again.
        /// </summary>
        int m_tutorialCompletionState;
        int m_blacksmithChallengeWins;
        /// <summary>
        /// MenuHandler sets this to the number of the menu currently showing, or 0 when none of the
        /// helped menus is open. The value is exposed through HelpPanelID.
        /// </summary>
        int m_helpPanelID;
        /// <summary>
        /// Settings use 1 for on and 0 for off, as written by ToggleSettings. FightCountdown reads
        /// the music value to pick the combat music volume.
        /// </summary>
        int m_gameSoundStatus;
        int m_gameMusicStatus;
        int m_combatCameraView;
        int m_autoTargetStatus;

        bool m_isInMenu;
        /// <summary>
        /// m_combatIsStarting covers the 6 s intro in CombatIncoming, m_combatIsOn covers the fight
        /// itself, and m_combatIsPaused is set while the options menu is open during a fight.
        /// m_combatIsOver is set only during the body of CombatOver, which lets ExpGainedEvent pay
        /// out after m_combatIsOn has already turned false.
        /// </summary>
        bool m_combatIsStarting;
        bool m_combatIsOn;
        bool m_combatIsOver;
        bool m_combatIsPaused;
        /// <summary>
        /// Set when a level is gained while m_combatIsOn is true. The next ExpGainedEvent call
        /// outside combat that does not itself level up opens the training panel and clears this
        /// flag.
        /// </summary>
        bool m_hasLeveledUpAtLeastOnce;
        /// <summary>
        /// Forfeit sets this and RequestCombat clears it. While it is set, ExpGainedEvent adds no
        /// experience and shows 0 gained.
        /// </summary>
        bool m_hasForfeited;
        /// <summary>
        /// Reward-video gates. A real win or loss sets both to false, which allows one video and
        /// one claim per fight result; the skip result 2 sets both to true so no reward is offered.
        /// </summary>
        bool m_hasAlreadyWatchedRewardVideo;
        bool m_hasClaimedReward;
        /// <summary>
        /// True until the first LogoTransition runs; that first transition holds the logo for 2 s
        /// instead of 1 s.
        /// </summary>
        bool m_firstTimeLoadingGame;

        /// <summary>
        /// Banner shown on menus. CreateBannerAd stores a new BannerView here on each call, and
        /// DestroyBannerAd acts on whichever one is stored.
        /// </summary>
        BannerView m_bannerAd;
        /// <summary>
        /// Shared RewardBasedVideoAd.Instance. _Start hooks its loaded, closed and rewarded events
        /// to the handlers near the end of the class.
        /// </summary>
        RewardBasedVideoAd m_rewardVideoAd;

        public int CombatWonCity1
        {
            get { return m_combatWonCity1; }
        }

        public int CombatWonCity2
        {
            get { return m_combatWonCity2; }
        }

        public int CombatWonCity3
        {
            get { return m_combatWonCity3; }
        }

        public int CombatLost
        {
            get { return m_combatLost; }
        }

        public int GoldAmount
        {
            get { return m_goldAmount; }
        }

        public int FirstTournamentWins
        {
            get { return m_firstTournamentWins; }
        }

        public int SecondTournamentWins
        {
            get { return m_secondTournamentWins; }
        }

        public int ThirdTournamentWins
        {
            get { return m_thirdTournamentWins; }
        }

        public int FirstCityChampionWins
        {
            get { return m_firstCityChampionWins; }
        }

        public int SecondCityChampionWins
        {
            get { return m_secondCityChampionWins; }
        }

        public int ThirdCityChampionWins
        {
            get { return m_thirdCityChampionWins; }
        }

        public int CurrentLevel
        {
            get { return m_currentLevel; }
        }

        public int CurrentEXPGained
        {
            get { return m_currentEXPGained; }
        }

        public int EXPRequiredToLevel
        {
            get { return m_expRequiredToLevel; }
        }

        public int TalentPointsAvailable
        {
            get { return m_talentPointsAvailable; }
        }
        
        public int StatsPointsAvailable
        {
            get { return m_statsPointsAvailable; }
        }

        public int TutorialCompletionState
        {
            get { return m_tutorialCompletionState; }
        }

        public int BlacksmithChallengeWins
        {
            get { return m_blacksmithChallengeWins; }
        }

        public int HelpPanelID
        {
            get { return m_helpPanelID; }
        }

        public int GameSoundStatus
        {
            get { return m_gameSoundStatus; }
        }

        public int GameMusicStatus
        {
            get { return m_gameMusicStatus; }
        }

        public int CombatCameraView
        {
            get { return m_combatCameraView; }
        }

        public int AutoTargetStatus
        {
            get { return m_autoTargetStatus; }
        }

        public bool IsInMenu
        {
            get { return m_isInMenu; }
        }

        public bool CombatIsStarting
        {
            get { return m_combatIsStarting; }
        }

        public bool CombatIsOn
        {
            get { return m_combatIsOn; }
        }

        public bool CombatIsPaused
        {
            get { return m_combatIsPaused; }
        }

        public bool CombatIsOver
        {
            get { return m_combatIsOver; }
        }

        public bool HasAlreadyWatchedRewardVideo
        {
            get { return m_hasAlreadyWatchedRewardVideo; }
        }

        public bool HasClaimedReward
        {
            get { return m_hasClaimedReward; }
        }

        /// <summary>
        /// Sets fresh-game stats, level 1 and default sound and music settings, and hooks the
        /// reward-video handlers. If a save file exists, the load coroutine then overwrites these
        /// stats.
        /// </summary>
        public void _Start()
        {
            // Initializing all game stats
            m_combatWonCity1 = 0;
            m_combatWonCity2 = 0;
            m_combatWonCity3 = 0;
            m_combatLost = 0;
            m_goldAmount = 0;
            m_firstTournamentWins = 0;
            m_secondTournamentWins = 0;
            m_thirdTournamentWins = 0;
            m_firstCityChampionWins = 0;
            m_secondCityChampionWins = 0;
            m_thirdCityChampionWins = 0;

            // Initializing level-related stats
            m_currentLevel = 1;
            m_currentEXPGained = 0;
            // Experience to the next level is 25 * L * (L + 1): 50 at level 1, 150 at level 2 and
            // 300 at level 3. ExpGainedEvent recomputes it with the same formula.
            m_expRequiredToLevel = 25 * m_currentLevel * (1 + m_currentLevel);
            m_talentPointsAvailable = 0;
            m_statsPointsAvailable = 0;

            // Initializing gameplay stats
            m_tutorialCompletionState = 0;
            m_blacksmithChallengeWins = 0;
            m_helpPanelID = 0;

            // Initializing game settings
            m_gameSoundStatus = 1;
            m_gameMusicStatus = 1;

            // Preparing reward video ad
            m_firstTimeLoadingGame = true;
            m_rewardVideoAd = RewardBasedVideoAd.Instance;
            // The three handlers form the reward flow: a finished load shows the video, a granted
            // reward re-enables ClaimReward, and closing the video marks it as watched.
            m_rewardVideoAd.OnAdLoaded += HandleOnAdLoaded;
            m_rewardVideoAd.OnAdClosed += HandleOnAdClosed;
            m_rewardVideoAd.OnAdRewarded += HandleOnAdRewarded;

            // Determining if there is an existing savefile or not
            if (File.Exists(Application.persistentDataPath + "/game.dat") || File.Exists(Application.persistentDataPath + "/game2.dat"))
            {
                // Either file name counts as an existing game. If one is found the stats are
                // loaded; otherwise character creation starts.
                StartCoroutine(WaitForLoad());
            }

            else
            {
                StartCoroutine(PrepareCharacterCreation());
            }
        }

        /// <summary>
        ///     Loads an existing game's data if any
        /// </summary>
        IEnumerator WaitForLoad()
        {
            // LogoTransition runs alongside this coroutine, so the 1 s wait below passes while the
            // logo still covers the screen; on first load the logo stays for 2 s.
            StartCoroutine(LogoTransition());
            yield return new WaitForSeconds(1.0f);
            // Load runs before MainMenu, so the name and level text MainMenu writes come from
            // whatever Load has set.
            ObjectList.Instance.SaveManager.Load();
            MainMenu();
            // Aims the menu camera at a point 2 units along -x and 1 unit above the player, whom
            // MainMenu has just moved to MainMenuSpawn.
            ObjectList.Instance.MainMenuCamera.transform.LookAt(ObjectList.Instance.Player.transform.position + new Vector3(-2.0f, 1.0f, 0.0f));
            yield return new WaitForSeconds(0.5f);
            // Music starts half a second after the menu opens, 1.5 s after this coroutine began.
            ObjectList.Instance.MusicAudioSource.Play();
        }

        /// <summary>
        ///     Asks for the player to create a character if no file has been found
        /// </summary>
        IEnumerator PrepareCharacterCreation()
        {
            StartCoroutine(LogoTransition());
            yield return new WaitForSeconds(1.0f);
            // The main menu opens first, and the customization menu follows 1 s later. While the
            // customization canvas is showing, MainMenu will not close the main menu.
            MainMenu();
            ObjectList.Instance.MusicAudioSource.Play();
            yield return new WaitForSeconds(1.0f);
            ObjectList.Instance.CustomizationManager.CustomizationMenu(true);
            // Saves right after the customization menu opens, so the freshly set default stats are
            // written at once.
            ObjectList.Instance.SaveManager.Save();
        }

        /// <summary>
        ///     Prepares the arena for combat depending on the selected fight
        ///     Also prepares certain values
        /// </summary>
        /// <param name="p_combatType">the type of combat selected</param>
        public void RequestCombat(string p_combatType)
        {
            // Saves the state as it stands before this fight changes anything.
            ObjectList.Instance.SaveManager.Save();

            // Cleared here so that a forfeit in the previous fight does not block experience in
            // this one.
            m_hasForfeited = false;
            // Each case starts CombatIncoming first. Unity runs a started coroutine up to its
            // first yield immediately, so the arena swap, player spawn and PrepareCombat all
            // happen before the reward and camera lines below. An unknown string falls to default
            // and starts no fight, but it still reaches the BattleMenu and logo calls after the
            // switch.
            switch (p_combatType)
            {
                case "NormalCombat":
                    StartCoroutine(CombatIncoming(e_COMBATTYPES.NORMAL));

                    // Determining gold reward amount
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        // Integer division makes the reward step up every 3 total normal wins.
                        // With 7 wins, 7 / 3 = 2, so the reward is 2 * 50 + 50 = 150 gold.
                        m_goldForCombat = (((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50;
                    } 

                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                    {
                        // City two pays 1.9 times the city-one amount, truncated to an int: with 7
                        // wins, 150 * 1.9 = 285.
                        m_goldForCombat = (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 1.9f);
                    }

                    else
                    {
                        // Any city other than CITY1 and CITY2 pays 3.8 times the base: with 7
                        // wins, 150 * 3.8 = 570.
                        m_goldForCombat = (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 3.8f);
                    }
                    
                    // Setting correct camera position for next time the player enters combat
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos;
                    }

                    else
                    {
                        // Every city other than CITY1 shifts the starting camera position 63 units
                        // along -x.
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63.0f, 0.0f, 0.0f);
                    }
                    
                    break;

                // FreeForAll pays the same gold as NormalCombat. Its camera sits 7.5 units up and
                // 2.5 units along -x from an arena: Arenas[0] for CITY1 and Arenas[1] for every
                // other city.
                case "FreeForAll":
                    StartCoroutine(CombatIncoming(e_COMBATTYPES.FREEFORALL));

                    // Determining gold reward amount
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        m_goldForCombat = (((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50;
                    }

                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                    {
                        m_goldForCombat = (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 1.9f);
                    }

                    else
                    {
                        m_goldForCombat = (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 3.8f);
                    }
                    
                    // Setting correct camera position for next time player enters combat.
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.Arenas[0].transform.position + new Vector3(-2.5f, 7.5f, 0.0f);
                    }

                    else
                    {
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.Arenas[1].transform.position + new Vector3(-2.5f, 7.5f, 0.0f);
                    }
                    
                    break;

                case "Tournament":
                    StartCoroutine(CombatIncoming(e_COMBATTYPES.TOURNAMENT));

                    // No gold reward for the player, for now, for tournaments.
                    m_goldForCombat = 0;

                    // Setting correct camera position for next time player enters combat.
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos;
                    }

                    else
                    {
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63.0f, 0.0f, 0.0f);
                    }

                    break;

                case "Champion":
                    StartCoroutine(CombatIncoming(e_COMBATTYPES.CHAMPION));

                    // Determining gold reward amount
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        // Champion gold is (city int + 1) * 500 plus 25 for each earlier champion
                        // win in that city. For a city whose int value is 0, with 2 earlier wins,
                        // that is 500 + 50 = 550.
                        m_goldForCombat = (((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 500) + (m_firstCityChampionWins * 25);
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos;
                    }

                    else
                    {
                        // Cities other than CITY1 use their own champion win counter: CITY2 uses
                        // the second, and any other city uses the third.
                        if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                        {
                            m_goldForCombat = (((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 500) + (m_secondCityChampionWins * 25);
                        }

                        else
                        {
                            m_goldForCombat = (((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 500) + (m_thirdCityChampionWins * 25);
                        }

                        // As with normal fights, every city other than CITY1 places the camera 63
                        // units along -x from the starting position.
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos - new Vector3(63.0f, 0.0f, 0.0f);
                    }

                    break;

                case "BlacksmithChallenge":
                    StartCoroutine(CombatIncoming(e_COMBATTYPES.BLACKSMITHCHALLENGE));

                    // Blacksmith Challenge doesn't provide gold reward to the winner
                    m_goldForCombat = 0;
                    
                    // Setting correct camera position for next time player enters combat
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        // The challenge camera sits 7.5 units straight above the arena origin,
                        // with no x offset unlike FreeForAll. Cities other than CITY1 use
                        // Arenas[1].
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.Arenas[0].transform.position + new Vector3(0.0f, 7.5f, 0.0f);
                    }

                    else
                    {
                        ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.Arenas[1].transform.position + new Vector3(0.0f, 7.5f, 0.0f);
                    }

                    // Shows the experience bar and level text for this fight. MainMenu hides them
                    // on opening and shows them again on closing.
                    ObjectList.Instance.ExpBarInfoText.transform.parent.gameObject.SetActive(true);
                    ObjectList.Instance.LevelText.gameObject.SetActive(true);

                    break;

                case "Tutorial":
                    StartCoroutine(CombatIncoming(e_COMBATTYPES.TUTORIAL));
                    // CloseCombatOverMenu runs after CombatIncoming has set m_combatIsStarting, so
                    // the help button stays hidden. It also destroys the banner if the combat-over
                    // panel was showing.
                    CloseCombatOverMenu();
                    // TrainingPanel is called only while the training menu is in the hierarchy;
                    // the first tutorial info panel is shown after that.
                    if (ObjectList.Instance.TrainingMenuImage.gameObject.activeInHierarchy)
                    {
                        ObjectList.Instance.TrainingMenu.TrainingPanel();
                    }
                    ObjectList.Instance.TutorialManager.CombatInfoPanel(0);
                    // The tutorial pays a flat 50 gold, which HealthRemainingBonus can still raise
                    // on a win.
                    m_goldForCombat = 50;
                    ObjectList.Instance.CombatCamera.transform.position = ObjectList.Instance.StartingCameraPos;
                    break;

                default:
                    break;
            }

            // BattleMenu toggles on whether its panel is active, and it runs here for every other
            // fight type. BlacksmithChallenge and Tutorial skip the call, so the battle menu is
            // not toggled open over those fights.
            if (p_combatType != "BlacksmithChallenge" && p_combatType != "Tutorial")
            {
                BattleMenu();
            }

            // The logo hides the arena swap. After the first load has passed, it stays for 1 s.
            StartCoroutine(LogoTransition());
        }

        /// <summary>
        ///     Handles the transition from the main menu to combat
        /// </summary>
        /// <param name="p_combatType">the type of combat the player entered</param>
        IEnumerator CombatIncoming(e_COMBATTYPES p_combatType)
        {
            // Stays true for the 6 s intro. CloseCombatOverMenu and BattleMenu read it to keep the
            // help button, joystick and gold display hidden while a fight is starting.
            m_combatIsStarting = true;
            // Stops the town music; FightCountdown then swaps the same source to the drum roll and
            // later to the combat music.
            ObjectList.Instance.MusicAudioSource.Stop();

            //Activates the correct arena depending on the current city
            if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
            {
                // Arenas and Cities share an index per city: 0 for CITY1, 1 for CITY2, and 2 for
                // any other city. CombatOverMenu reverses this swap.
                ObjectList.Instance.Arenas[0].SetActive(true);
                ObjectList.Instance.Cities[0].SetActive(false);
            }

            else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
            {
                ObjectList.Instance.Arenas[1].SetActive(true);
                ObjectList.Instance.Cities[1].SetActive(false);
            }

            else
            {
                ObjectList.Instance.Arenas[2].SetActive(true);
                ObjectList.Instance.Cities[2].SetActive(false);
            }
            
            // Positions the player at the combat's start point
            StartCoroutine(ObjectList.Instance.SpawnManager.SpawnEntitiesInZones(ObjectList.Instance.PlayersInScene,
                                                                                 e_SPAWNTYPE.PLAYER,
                                                                                 0));
            // The spawn is a coroutine started just above, so this rotation reset runs straight
            // away rather than after the spawn finishes.
            ObjectList.Instance.Player.transform.rotation = Quaternion.identity;

            // Update weapon references and calculate its bonus stats
            ObjectList.Instance.Character.UpdateWeaponReferences();
            // Equipment bonus stats are skipped in the blacksmith challenge, so that fight uses
            // the weapon references set on the line above without the equipment bonuses.
            // The check reads this fight's type: CombatManager's current type still holds the
            // previous fight's until PrepareCombat below.
            if (p_combatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
            {
                ObjectList.Instance.EquipmentManager.UpdateEquipmentBonusStats();
                ObjectList.Instance.Character.SendMessage("UpdateCharacterStatsCombat");
            }

            // PrepareCombat receives the combat type from RequestCombat.
            ObjectList.Instance.CombatManager.PrepareCombat(p_combatType);

            // The countdown runs in parallel and lasts about 6.5 s, while this coroutine waits 6 s
            // before setting m_combatIsOn. The fight flag therefore turns on about half a second
            // before the joystick and option buttons come back.
            StartCoroutine(FightCountdown());
            // ReactivateCombatUI reads CombatManager.CurrentCombatType, which PrepareCombat has
            // just set, so the special attack button and the blacksmith panel follow this fight's
            // type.
            ReactivateCombatUI();

            // Switch cameras
            ObjectList.Instance.CombatCamera.gameObject.SetActive(true);
            // Hides the town HUD and city objects while the combat camera takes over;
            // CombatOverMenu restores them.
            ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
            ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
            ObjectList.Instance.HelpButton.gameObject.SetActive(false);
            ObjectList.Instance.TownCamera.gameObject.SetActive(false);
            ObjectList.Instance.CityStuff.SetActive(false);
            // Called with false here and with true in CombatOverMenu when the player returns to
            // town.
            StartCoroutine(ObjectList.Instance.BlacksmithReference.ChangeWeaponBeingHammered(false));
            // Camera angle is sent once now, while m_combatIsOn is still false, and again after
            // the intro.
            ObjectList.Instance.CombatCamera.SendMessage("ChangeCameraAngle");

            // Matches the 6 s countdown, so combat turns on when the countdown text reaches 0.
            yield return new WaitForSeconds(6.0f);

            // Sets the state of the game to ongoing combat
            m_combatIsOn = true;
            m_combatIsStarting = false;

            // Sets the camera angle to what the player wants to be
            ObjectList.Instance.CombatCamera.SendMessage("ChangeCameraAngle");
        }

        /// <summary>
        ///     Starts the fight countdown, played before combat starts
        /// </summary>
        IEnumerator FightCountdown()
        {
            // The options and potion buttons stay disabled until the countdown ends.
            ObjectList.Instance.FightTimerCountdownText.gameObject.SetActive(true);
            ObjectList.Instance.OptionsButton.interactable = false;
            ObjectList.Instance.HealthPotionButton.interactable = false;
            ObjectList.Instance.StaminaPotionButton.interactable = false;
            // Counts from 6 down to 0 with a 1 s wait per step, about 6 s in all. The door sound
            // plays when the text shows 3.
            int t_time = 6;
            ObjectList.Instance.FightTimerCountdownText.text = t_time.ToString();
            // The drum roll plays at full volume whatever the music setting; the setting takes
            // effect only when the combat music starts.
            ObjectList.Instance.MusicAudioSource.clip = ObjectList.Instance.DrumrollSound;
            ObjectList.Instance.MusicAudioSource.volume = 1.0f;
            ObjectList.Instance.MusicAudioSource.Play();

            // Countdown
            while (t_time > 0)
            {
                yield return new WaitForSeconds(1.0f);
                t_time--;
                ObjectList.Instance.FightTimerCountdownText.text = t_time.ToString();

                if (t_time == 3)
                {
                    ObjectList.Instance.Character.AudioSource.clip = ObjectList.Instance.DoorOpenSound;
                    ObjectList.Instance.Character.AudioSource.Play();
                }
            }

            // English shows one text, and every other language gets the French text.
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                ObjectList.Instance.FightTimerCountdownText.text = "FIGHT!";
            }

            else
            {
                ObjectList.Instance.FightTimerCountdownText.text = "C'EST PARTI!";
            }
            
            // Combat music plays at 0.25 when music is on and at 0 otherwise, the same levels
            // ToggleSettings uses.
            if (m_gameMusicStatus == 1)
            {
                ObjectList.Instance.MusicAudioSource.volume = 0.25f;
            }
            
            else
            {
                ObjectList.Instance.MusicAudioSource.volume = 0.0f;
            }

            ObjectList.Instance.MusicAudioSource.clip = ObjectList.Instance.CombatMusic;
            ObjectList.Instance.MusicAudioSource.Play();

            // Keeps the start text on screen for half a second before the controls appear.
            yield return new WaitForSeconds(0.5f);

            // Hide countdown and activates the player's controls
            ObjectList.Instance.FightTimerCountdownText.gameObject.SetActive(false);
            ObjectList.Instance.Joystick.gameObject.SetActive(true);
            ObjectList.Instance.OptionsButton.interactable = true;

            // A potion button is re-enabled only if the player holds at least one potion of that
            // kind.
            if (ObjectList.Instance.AlchimistMenu.HealthPotions > 0)
            {
                ObjectList.Instance.HealthPotionButton.interactable = true;
            }

            if (ObjectList.Instance.AlchimistMenu.StaminaPotions > 0)
            {
                ObjectList.Instance.StaminaPotionButton.interactable = true;
            }
        }

        /// <summary>
        ///     Handles the player giving up in combat
        /// </summary>
        public void Forfeit()
        {
            // Set before CombatOver so that ExpGainedEvent inside it grants no experience and
            // shows 0.
            m_hasForfeited = true;
            // Hides the question panel that ReturnRequest opened.
            ObjectList.Instance.ForfeitText.transform.parent.gameObject.SetActive(false);
            // OptionsMenu toggles. With the options menu open during combat, this call closes it,
            // unpauses and brings back the combat UI, which CombatOverMenu hides again.
            OptionsMenu();
            CombatOver((int)e_COMBATRESULT.LOST);

            // CurrentCombatType still holds the forfeited fight's type after CombatOver. A
            // tournament forfeit is therefore charged the GoldSpent(6) fine of (city int + 1) *
            // 500, and gold cannot drop below 0.
            if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
            {
                GoldSpent(6);
            }
        }

        /// <summary>
        ///     Handles ending combat, its results and associated payout
        /// </summary>
        /// <param name="p_result">result of combat (0 = loss, 1 = win, 2 = didn't fight, just skipping results)</param>
        void CombatOver(int p_result)
        {
            // m_combatIsOver is raised before any payout because ExpGainedEvent does nothing
            // unless combat is on or over. It is lowered again at the end of this method.
            m_combatIsOn = false;
            // A fight that ends while the options are open is not left paused.
            m_combatIsPaused = false;
            m_combatIsOver = true;

            // Spartan cleanup
            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN && ObjectList.Instance.ProjectileParent.childCount > 0)
            {
                // A Spartan whose projectiles are still under ProjectileParent gets them back
                // through PickupSpear.
                ObjectList.Instance.Character.SendMessage("PickupSpear");
            }

            // Gladiator cleanup
            if (ObjectList.Instance.Character.StabUpgrade == 1)
            {
                // With StabUpgrade at 1, the three stack icons and the counter text are hidden for
                // the next fight.
                ObjectList.Instance.StabStack1.gameObject.SetActive(false);
                ObjectList.Instance.StabStack2.gameObject.SetActive(false);
                ObjectList.Instance.StabStack3.gameObject.SetActive(false);
                ObjectList.Instance.StabStacksCounterText.gameObject.SetActive(false);
            }

            // All characters cleanup
            if (ObjectList.Instance.CombatManager.Wave1Mobs.Count > 0 || ObjectList.Instance.CombatManager.Wave2Mobs.Count > 0 || ObjectList.Instance.CombatManager.LastWaveMobs.Count > 0)
            {
                // Mobs left in any wave are cleared by a CombatManager coroutine that runs on
                // after this method returns.
                StartCoroutine(ObjectList.Instance.CombatManager.ClearAllWaves());
            }

            if (ObjectList.Instance.GroundSpikesParent.childCount > 0)
            {
                // The child count is read once into i. Unity's Destroy takes effect at the end of
                // the frame, so GetChild(j) still reaches every child during the loop.
                for (int i = ObjectList.Instance.GroundSpikesParent.childCount, j = 0; j < i; j++)
                {
                    Destroy(ObjectList.Instance.GroundSpikesParent.GetChild(j).gameObject);
                }
            }

            // result: win
            if (p_result == (int)e_COMBATRESULT.WON)
            {
                // Win path. HealthRemainingBonus scales m_goldForCombat before it is added to the
                // gold total and shown, so the gain displayed includes the bonus.
                ObjectList.Instance.StarsBackground.gameObject.SetActive(true);
                HealthRemainingBonus();
                m_goldAmount += m_goldForCombat;
                ObjectList.Instance.VictoryBanner.gameObject.SetActive(true);
                ObjectList.Instance.GoldGainedText.text = m_goldForCombat.ToString();
                ObjectList.Instance.GoldGainedImage.gameObject.SetActive(true);
                ObjectList.Instance.GoldAmountImage.gameObject.SetActive(false);
                // Re-opens the reward video and claim for this result.
                m_hasAlreadyWatchedRewardVideo = false;
                m_hasClaimedReward = false;

                // Calculating the amount of exp to give to the player
                int t_expToGive = (((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 75) + 75;
                // The experience is computed from win counts before this win, since the counters
                // rise below. With 6 total wins in a city whose int value is 1, the player gets (6
                // / 3) * 2 * 75 + 75 = 375 experience.
                ExpGainedEvent(t_expToGive);

                // Blacksmith challenge wins skip every win counter and the total-win achievements;
                // instead they upgrade the weapon in the else branch.
                if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
                {
                    ObjectList.Instance.Character.SendMessage("UpdateCharacterStatsCombat");

                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        // Tournament wins also start RequestTournamentReward, which sends
                        // TournamentEpicReward 2.5 s later.
                        if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
                        {
                            m_firstTournamentWins += 1;
                            StartCoroutine(RequestTournamentReward());
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(5);
   
                            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            {
                                ObjectList.Instance.AchievementsManager.UnlockAchievement(23);
                            }
                        }

                        else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.CHAMPION)
                        {
                            m_firstCityChampionWins += 1;
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(9);
                        }

                        else
                        {
                            // A city-one tutorial win adds no normal win. It marks the tutorial
                            // complete, which stops CombatOverMenu from offering it again.
                            if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TUTORIAL)
                            {
                                m_combatWonCity1 += 1;
                            }

                            else
                            {
                                ObjectList.Instance.TutorialManager.CombatInfoPanel(5);
                                m_tutorialCompletionState = 1;
                                ObjectList.Instance.AchievementsManager.UnlockAchievement(0);
                            }
                        }
                    }

                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                    {
                        if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
                        {
                            m_secondTournamentWins += 1;
                            StartCoroutine(RequestTournamentReward());
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(6);
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(8);
                        }

                        else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.CHAMPION)
                        {
                            m_secondCityChampionWins += 1;
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(10);
                        }

                        else
                        {
                            m_combatWonCity2 += 1;
                        }
                    }

                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3)
                    {
                        if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
                        {
                            m_thirdTournamentWins += 1;
                            StartCoroutine(RequestTournamentReward());
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(7);

                            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            {
                                ObjectList.Instance.AchievementsManager.UnlockAchievement(12);
                            }

                            else
                            {
                                ObjectList.Instance.AchievementsManager.UnlockAchievement(13);
                            }
                        }

                        else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.CHAMPION)
                        {
                            m_thirdCityChampionWins += 1;
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(11);
                        }

                        else
                        {
                            m_combatWonCity3 += 1;
                        }
                    }

                    // Achievement/Reward events
                    if (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3 > 0)
                    {
                        // Total-win achievements unlock at 1, 10, 25 and 50 normal wins. The
                        // checks run after every non-challenge win, whichever counter it raised.
                        ObjectList.Instance.AchievementsManager.UnlockAchievement(1);
                        
                        if (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3 > 9)
                        {
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(2);

                            if (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3 > 24)
                            {
                                ObjectList.Instance.AchievementsManager.UnlockAchievement(3);

                                if (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3 > 49)
                                {
                                    ObjectList.Instance.AchievementsManager.UnlockAchievement(4);
                                }
                            }
                        }
                    }
                }

                else
                {
                    // Sets the equipped weapon's quality to 3 by message, and the popup text names
                    // the weapon's GameObject.
                    ObjectList.Instance.Character.WeaponCollider.SendMessage("UpdateWeaponQuality", 3);
                    m_blacksmithChallengeWins += 1;

                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        ObjectList.Instance.ChallengeWinText.text = "Congratulations! " + ObjectList.Instance.Character.WeaponCollider.gameObject.name + " is now EPIC";
                    }

                    else
                    {
                        ObjectList.Instance.ChallengeWinText.text = "Félicitations! " + ObjectList.Instance.Character.WeaponCollider.gameObject.name + " est maintenant ÉPIQUE";
                    }
                    
                    ObjectList.Instance.ChallengeWinText.color = Color.magenta;
                    ObjectList.Instance.BlacksmithChallengeWinPopup.gameObject.SetActive(true);
                    ObjectList.Instance.AchievementsManager.UnlockAchievement(20);

                    // The checks > 2 and > 5 fire from the 3rd and the 6th challenge win onward.
                    if (m_blacksmithChallengeWins > 2)
                    {
                        ObjectList.Instance.AchievementsManager.UnlockAchievement(21);

                        if (m_blacksmithChallengeWins > 5)
                        {
                            ObjectList.Instance.AchievementsManager.UnlockAchievement(22);
                        }
                    }
                }

                ObjectList.Instance.Character.AudioSource.clip = ObjectList.Instance.VictorySound;
                ObjectList.Instance.Character.AudioSource.Play();
                ObjectList.Instance.MusicAudioSource.clip = ObjectList.Instance.TownMainMenuMusic;
                ObjectList.Instance.MusicAudioSource.Play();
                // Saves after the win is settled; the loss path saves the same way, so results
                // persist immediately.
                ObjectList.Instance.SaveManager.Save();
            }

            // result: loss
            else if (p_result == (int)e_COMBATRESULT.LOST)
            {
                // A loss pays no gold, and the gain label shows 0.
                m_goldForCombat = 0;

                // Only Normal and FreeForAll losses are counted; tournament, champion, tutorial
                // and challenge losses are not.
                if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.NORMAL || ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.FREEFORALL)
                {
                    m_combatLost += 1;
                }

                // As on a win, combat stats are refreshed by message except after a blacksmith
                // challenge.
                if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
                {
                    ObjectList.Instance.Character.SendMessage("UpdateCharacterStatsCombat");
                }
                
                ObjectList.Instance.DefeatBanner.gameObject.SetActive(true);
                ObjectList.Instance.DeathIcon.gameObject.SetActive(true);
                ObjectList.Instance.GoldGainedText.text = m_goldForCombat.ToString();
                ObjectList.Instance.GoldGainedImage.gameObject.SetActive(true);
                ObjectList.Instance.GoldAmountImage.gameObject.SetActive(false);
                m_hasAlreadyWatchedRewardVideo = false;
                m_hasClaimedReward = false;
                
                // Calculating the amount of exp to give to the player
                int t_expToGive = (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 75) + 75) * 0.25f);
                // A loss gives a quarter of the win formula, truncated: 375 becomes 93.
                ExpGainedEvent(t_expToGive);
                
                ObjectList.Instance.Character.AudioSource.clip = ObjectList.Instance.DefeatSound;
                ObjectList.Instance.Character.AudioSource.Play();
                ObjectList.Instance.MusicAudioSource.clip = ObjectList.Instance.TownMainMenuMusic;
                ObjectList.Instance.MusicAudioSource.Play();
                ObjectList.Instance.SaveManager.Save();
            }

            // result: just skip combat over
            else if (p_result == 2)
            {
                // Result 2 comes from closing the main menu. It shows the welcome banner, 0
                // experience and the gold total instead of a gain, and it marks the video and
                // claim as used so no reward is offered.
                ObjectList.Instance.WelcomeBanner.gameObject.SetActive(true);

                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    ObjectList.Instance.ExpGainedText.text = "Experience Gained: " + 0;
                }

                else
                {
                    ObjectList.Instance.ExpGainedText.text = "Expérience Gagnée: " + 0;
                }
                ObjectList.Instance.GoldGainedText.text = m_goldAmount.ToString();
                ObjectList.Instance.GoldGainedImage.gameObject.SetActive(false);
                ObjectList.Instance.GoldAmountImage.gameObject.SetActive(true);
                ObjectList.Instance.Character.UpdateWeaponReferences();
                m_hasAlreadyWatchedRewardVideo = true;
                m_hasClaimedReward = true;
            }

            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                // The wins shown are normal wins only; tournament, champion and challenge wins are
                // not part of the sum.
                ObjectList.Instance.WinLoseText.text = "Wins: " + (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) + "\nLosses: " + m_combatLost;
            }

            else
            {
                ObjectList.Instance.WinLoseText.text = "Victoires: " + (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) + "\nDéfaites: " + m_combatLost;
            }
            
            ObjectList.Instance.GoldAmountText[0].text = m_goldAmount.ToString();

            // The options and help buttons stay hidden while the combat-over panel is up;
            // CloseCombatOverMenu shows them again.
            ObjectList.Instance.OptionsButton.gameObject.SetActive(false);
            ObjectList.Instance.HelpButton.gameObject.SetActive(false);
            // CombatOverMenu runs at once until its first yield. After a loss or skip, that covers
            // everything except the tutorial prompt, so the return to town happens within this
            // call; after a win it first waits 2 s.
            StartCoroutine(CombatOverMenu(p_result));
            // Lowered after payout. From here on ExpGainedEvent calls are ignored until the next
            // fight turns m_combatIsOn on.
            m_combatIsOver = false;
        }

        /// <summary>
        ///     Handles the gaining of SP on player
        /// </summary>
        /// <param name="p_amount">the amount to be gained</param>
        public void ExpGainedEvent(int p_amount)
        {
            // Experience counts only while combat is on or while CombatOver runs; any other call
            // changes nothing, including the text.
            if (m_combatIsOn || m_combatIsOver)
            {
                if (!m_hasForfeited)
                {
                    m_currentEXPGained += p_amount;

                    // The loop handles several levels at once. At level 1 with 0 experience,
                    // gaining 210 leaves 210 - 50 = 160 at level 2, then 160 - 150 = 10 at level
                    // 3, which needs 300; this adds 2 talent points and 8 stat points.
                    if (m_currentEXPGained >= m_expRequiredToLevel)
                    {
                        while (m_currentEXPGained >= m_expRequiredToLevel)
                        {
                            m_currentEXPGained -= m_expRequiredToLevel;
                            m_currentLevel += 1;
                            m_talentPointsAvailable += 1;
                            // Each level grants 1 talent point and 4 stat points.
                            // RequestStatsReset rebuilds stat points as (level - 1) * 4 from this
                            // same rule.
                            m_statsPointsAvailable += 4;
                            // The new requirement uses the level just reached, so the next loop
                            // test compares against the next level's cost.
                            m_expRequiredToLevel = 25 * m_currentLevel * (1 + m_currentLevel);

                            // These checks run for each level gained, so the level achievements
                            // unlock on reaching levels 2, 10, 20, 30 and 50.
                            if (m_currentLevel > 1)
                            {
                                ObjectList.Instance.AchievementsManager.UnlockAchievement(25);

                                if (m_currentLevel > 9)
                                {
                                    ObjectList.Instance.AchievementsManager.UnlockAchievement(26);

                                    if (m_currentLevel > 19)
                                    {
                                        ObjectList.Instance.AchievementsManager.UnlockAchievement(27);

                                        if (m_currentLevel > 29)
                                        {
                                            ObjectList.Instance.AchievementsManager.UnlockAchievement(28);

                                            if (m_currentLevel > 49)
                                            {
                                                ObjectList.Instance.AchievementsManager.UnlockAchievement(29);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The slider shows progress in whole percent, for example 10 / 300 gives
                        // 3.
                        ObjectList.Instance.ExpSlider.value = (int)(((double)m_currentEXPGained / m_expRequiredToLevel) * 100);
                        ObjectList.Instance.ExpBarInfoText.text = m_currentEXPGained + "/" + m_expRequiredToLevel + " (" + ObjectList.Instance.ExpSlider.value + "%)";
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.LevelText.text = "Level " + m_currentLevel;
                        }

                        else
                        {
                            ObjectList.Instance.LevelText.text = "Niveau " + m_currentLevel;
                        }

                        // Outside combat the training panel opens 2.1 s later. Inside combat the
                        // level-up is only flagged, to be handled by a later call.
                        if (!m_combatIsOn)
                        {
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            {
                                ObjectList.Instance.ExpGainedText.text = "Experience Gained: " + p_amount + "(Leveled Up!)";
                            }

                            else
                            {
                                ObjectList.Instance.ExpGainedText.text = "Expérience Gagnée: " + p_amount + "(Niveau supérieur!)";
                            }
                            
                            StartCoroutine(LevelUpOpenPanel());
                        }

                        else
                        {
                            m_hasLeveledUpAtLeastOnce = true;
                        }
                    }

                    else
                    {
                        ObjectList.Instance.ExpSlider.value = (int)(((double)m_currentEXPGained / m_expRequiredToLevel) * 100);
                        ObjectList.Instance.ExpBarInfoText.text = m_currentEXPGained + "/" + m_expRequiredToLevel + " (" + ObjectList.Instance.ExpSlider.value + "%)";

                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.LevelText.text = "Level " + m_currentLevel;
                            ObjectList.Instance.ExpGainedText.text = "Experience Gained: " + p_amount;
                        }

                        else
                        {
                            ObjectList.Instance.LevelText.text = "Niveau " + m_currentLevel;
                            ObjectList.Instance.ExpGainedText.text = "Expérience Gagnée: " + p_amount;
                        }
                        
                        // A level gained during combat opens the training panel on the first later
                        // call outside combat that does not itself level up, such as the payout in
                        // CombatOver.
                        if (!m_combatIsOn && m_hasLeveledUpAtLeastOnce)
                        {
                            StartCoroutine(LevelUpOpenPanel());
                            m_hasLeveledUpAtLeastOnce = false;
                        }
                    }
                }

                else
                {
                    // A forfeit still updates the gained text to 0, so a value left from an
                    // earlier result does not stay on screen.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        ObjectList.Instance.ExpGainedText.text = "Experience Gained: " + 0;
                    }

                    else
                    {
                        ObjectList.Instance.ExpGainedText.text = "Expérience Gagnée: " + 0;
                    }
                }
            }
        }

        /// <summary>
        ///     Opens the training menu after the player levels up
        /// </summary>
        IEnumerator LevelUpOpenPanel()
        {
            // Delay before the training panel opens after a level-up outside combat.
            yield return new WaitForSeconds(2.1f);
            ObjectList.Instance.TrainingMenu.TrainingPanel();
        }

        /// <summary>
        ///     Determines the bonus amount of gold for the player
        ///     if he has health remaining after his combat
        /// </summary>
        void HealthRemainingBonus()
        {
            // Determines percentage of health remaining after combat
            if (ObjectList.Instance.Character.CurrentHitPoints < ObjectList.Instance.Character.TotalHitPoints)
            {
                // Checks if percentage is lower than 75%
                if (ObjectList.Instance.Character.CurrentHitPoints < (ObjectList.Instance.Character.TotalHitPoints * 0.75f))
                {
                    // Checks if percentage is higher than 49% -> earns 25% bonus gold
                    if (ObjectList.Instance.Character.CurrentHitPoints > (ObjectList.Instance.Character.TotalHitPoints * 0.49f))
                    {
                        // Above 49% and below 75% of total hit points, the gold is multiplied by
                        // 1.25 and one star lights: 150 becomes 187.
                        m_goldForCombat = (int)(m_goldForCombat * 1.25f);
                        ObjectList.Instance.FirstStar.gameObject.SetActive(true);
                        ObjectList.Instance.MiddleStar.gameObject.SetActive(false);
                        ObjectList.Instance.LastStar.gameObject.SetActive(false);
                    }

                    // Percentage is too low to qualify -> no bonus
                    else
                    {
                        // At 49% or less there is no bonus and no star.
                        ObjectList.Instance.FirstStar.gameObject.SetActive(false);
                        ObjectList.Instance.MiddleStar.gameObject.SetActive(false);
                        ObjectList.Instance.LastStar.gameObject.SetActive(false);
                    }
                }

                // Percentage is between 75% and 100% -> earns 50% bonus gold
                else
                {
                    // At 75% or more, but below full, the gold is multiplied by 1.5 with two
                    // stars: 150 becomes 225.
                    m_goldForCombat = (int)(m_goldForCombat * 1.5f);
                    ObjectList.Instance.FirstStar.gameObject.SetActive(true);
                    ObjectList.Instance.MiddleStar.gameObject.SetActive(true);
                    ObjectList.Instance.LastStar.gameObject.SetActive(false);
                }
            }

            // Player has 100% health left -> earns 100% bonus gold
            else
            {
                // Only hit points equal to or above the total double the gold and light all three
                // stars.
                m_goldForCombat *= 2;
                ObjectList.Instance.FirstStar.gameObject.SetActive(true);
                ObjectList.Instance.MiddleStar.gameObject.SetActive(true);
                ObjectList.Instance.LastStar.gameObject.SetActive(true);
            }
        }
        
        /// <summary>
        ///     Handles the transition between combat and menu, after combat is over
        /// </summary>
        /// <param name="p_result">result of combat (0 = loss, 1 = win)</param>
        IEnumerator CombatOverMenu(int p_result)
        {
            //  If win
            if (p_result == (int)e_COMBATRESULT.WON)
            {
                // Only a win plays the celebration and waits 2 s before leaving the arena.
                StartCoroutine(ObjectList.Instance.Character.Celebration());
                yield return new WaitForSeconds(2.0f);
            }

            // The logo covers the swap from arena back to city.
            StartCoroutine(LogoTransition());

            StartCoroutine(ObjectList.Instance.Character.RapidBraking());

            // Swap arena with city
            if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
            {
                // Reverses CombatIncoming's swap. Only CITY1, CITY2 and CITY3 are matched here.
                ObjectList.Instance.Arenas[0].SetActive(false);
                ObjectList.Instance.Cities[0].SetActive(true);
            }

            else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
            {
                ObjectList.Instance.Arenas[1].SetActive(false);
                ObjectList.Instance.Cities[1].SetActive(true);
            }

            else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3)
            {
                ObjectList.Instance.Arenas[2].SetActive(false);
                ObjectList.Instance.Cities[2].SetActive(true);
            }
            
            // Brings back the city objects and restarts the blacksmith coroutines that
            // CombatIncoming stopped.
            ObjectList.Instance.CityStuff.SetActive(true);
            StartCoroutine(ObjectList.Instance.BlacksmithReference.ChangeWeaponBeingHammered(true));
            StartCoroutine(ObjectList.Instance.BlacksmithReference.SmithingTrigger(true));
            // Sets IsAlive on an Animator found by fixed child indexes under the root. Reordering
            // that hierarchy changes which object this reaches.
            transform.root.GetChild(6).GetChild(3).GetChild(1).GetChild(2).GetComponent<Animator>().SetBool("IsAlive", true);

            // Replenish health/stamina if not already full
            if (ObjectList.Instance.Character.CurrentHitPoints != ObjectList.Instance.Character.TotalHitPoints ||
                ObjectList.Instance.Character.CurrentStamina != ObjectList.Instance.Character.TotalStamina)
            {
                // RestoreHealthStamina is sent only when health or stamina is below its total.
                ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
            }

            // Teleport player to front of city
            ObjectList.Instance.EquipmentManager.ShowGear();
            // Moves the player to the city spawn and zeroes the body's velocity, so no physics
            // motion carries over into town.
            ObjectList.Instance.Player.transform.position = ObjectList.Instance.CitySpawn.position;
            ObjectList.Instance.Player.transform.rotation = Quaternion.identity;
            ObjectList.Instance.Character.RBody.velocity = Vector3.zero;

            // Switch cameras
            DeactivateCombatUI();
            // The combat camera gives way to the town camera, and the combat-over panel opens.
            ObjectList.Instance.CombatCamera.gameObject.SetActive(false);
            ObjectList.Instance.CombatOverMenuImage.gameObject.SetActive(true);
            ObjectList.Instance.TownCamera.gameObject.SetActive(true);
            m_isInMenu = true;

            // The combat-over panel counts as a menu and carries a banner ad, which
            // CloseCombatOverMenu destroys.
            CreateBannerAd();

            // While the tutorial is unfinished and the player has fewer than 3 city-one wins, the
            // tutorial is offered 1 s after returning.
            if (m_combatWonCity1 < 3 && m_tutorialCompletionState == 0)
            {
                yield return new WaitForSeconds(1.0f);
                ObjectList.Instance.TutorialManager.TutorialRequest();
            }
        }

        /// <summary>
        ///     Closes combat over menu
        /// </summary>
        public void CloseCombatOverMenu()
        {
            // Does nothing unless the combat-over panel is showing, so the banner destroyed here
            // pairs with the one CombatOverMenu created.
            if (ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.CombatOverMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.Joystick.gameObject.SetActive(true);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);

                // The help button stays hidden while a fight is starting, which is the case when
                // the Tutorial request calls this method.
                if (!m_combatIsStarting)
                {
                    ObjectList.Instance.HelpButton.gameObject.SetActive(true);
                }

                ObjectList.Instance.WelcomeBanner.gameObject.SetActive(false);
                ObjectList.Instance.VictoryBanner.gameObject.SetActive(false);
                ObjectList.Instance.DefeatBanner.gameObject.SetActive(false);
                ObjectList.Instance.DeathIcon.gameObject.SetActive(false);
                ObjectList.Instance.StarsBackground.gameObject.SetActive(false);
                m_isInMenu = false;

                DestroyBannerAd();
            }
        }

        /// <summary>
        ///     Handles the logo transition effect
        /// </summary>
        public IEnumerator LogoTransition()
        {
            // Shows the logo for 2 s on the first call and 1 s on every later call.
            ObjectList.Instance.LogoScreen.gameObject.SetActive(true);

            if (!m_firstTimeLoadingGame)
                yield return new WaitForSeconds(1.0f);
            else {
                m_firstTimeLoadingGame = false;
                yield return new WaitForSeconds(2.0f);
            }

            ObjectList.Instance.LogoScreen.gameObject.SetActive(false);
        }

        /// <summary>
        ///     Battle menu
        /// </summary>
        public void BattleMenu()
        {
            // Toggles: the first branch opens the battle menu and the else branch closes it.
            if (!ObjectList.Instance.BattleMenuImage.gameObject.activeInHierarchy)
            {

                // Moves the help button onto the options button's position while the battle menu
                // is open; closing it restores HelpButtonOriginalPos.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.OptionsButton.transform.position;
                ObjectList.Instance.BattleMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);

                // Text for combats.
                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                {
                    // The reward labels repeat RequestCombat's gold formulas without the health
                    // bonus, for example +150, +285 or +570 with 7 wins.
                    ObjectList.Instance.NormalFightText.text = "+" + ((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50);
                    ObjectList.Instance.FreeForAllText.text = "+" + ((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50);
                }

                else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                {
                    ObjectList.Instance.NormalFightText.text = "+" + (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 1.9f);
                    ObjectList.Instance.FreeForAllText.text = "+" + (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 1.9f);
                }

                else
                {
                    ObjectList.Instance.NormalFightText.text = "+" + (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 3.8f);
                    ObjectList.Instance.FreeForAllText.text = "+" + (int)(((((m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) / 3) * 50) + 50) * 3.8f);
                }

                // Handling tournament button and Champion button
                Color t_tournamentTextColor = ObjectList.Instance.TournamentTextColor;
                // Color is a struct, so these are copies. All five start dimmed to alpha 0.29, are
                // raised to 1 only for unlocked buttons, and are written back after the city
                // branches.
                Color t_tournamentImageColor = ObjectList.Instance.TournamentImageColor;
                Color t_championTextColor = ObjectList.Instance.ChampionNameColor;
                Color t_championRewardTextColor = ObjectList.Instance.ChampionRewardColor;
                Color t_championRewardImageColor = ObjectList.Instance.ChampionRewardImageColor;
                t_tournamentTextColor.a = 0.29f;
                t_tournamentImageColor.a = 0.29f;
                t_championTextColor.a = 0.29f;
                t_championRewardTextColor.a = 0.29f;
                t_championRewardImageColor.a = 0.29f;
                
                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                {
                    // City one's tournament unlocks at 10 normal wins there; with 4 wins the label
                    // asks for 6 more. The champion fight also needs at least one tournament win
                    // in that city.
                    if (m_combatWonCity1 < 10)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.TournamentFightText.text = "Gladiator Peak Tournament (" + (10 - m_combatWonCity1) + " more wins to participate)";
                        }

                        else
                        {
                            ObjectList.Instance.TournamentFightText.text = "Tournoi de Gladiateur Peak (" + (10 - m_combatWonCity1) + " victoires de plus pour participer)";
                        }

                        ObjectList.Instance.TournamentFightButton.interactable = false;
                        ObjectList.Instance.ChampionFightButton.interactable = false;
                    }

                    else
                    {
                        t_tournamentTextColor.a = 1.0f;
                        t_tournamentImageColor.a = 1.0f;

                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.TournamentFightText.text = "Gladiator Peak Tournament";
                        }

                        else
                        {
                            ObjectList.Instance.TournamentFightText.text = "Tournoi de Gladiateur Peak";
                        }

                        ObjectList.Instance.TournamentFightButton.interactable = true;

                        if (m_firstTournamentWins < 1)
                        {
                            ObjectList.Instance.ChampionFightButton.interactable = false;
                        }
                        
                        else
                        {
                            t_championTextColor.a = 1.0f;
                            t_championRewardTextColor.a = 1.0f;
                            t_championRewardImageColor.a = 1.0f;
                            ObjectList.Instance.ChampionFightButton.interactable = true;
                        }
                    }

                    // The champion label shows (500 + 75 per champion win in this city) * (city
                    // int + 1); for city int 0 with 2 wins it reads +650.
                    ObjectList.Instance.ChampionFightText.text = "+" + ((500 + (m_firstCityChampionWins * 75)) * ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1));
                }

                else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                {
                    // City two, and the final branch for any other city, need 20 normal wins in
                    // that city to unlock the tournament.
                    if (m_combatWonCity2 < 20)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.TournamentFightText.text = "Imperial City Tournament (" + (20 - m_combatWonCity2) + " more wins to participate)";
                        }

                        else
                        {
                            ObjectList.Instance.TournamentFightText.text = "Tournoi de la Cité Impériale (" + (20 - m_combatWonCity2) + " victoires de plus pour participer)";
                        }

                        ObjectList.Instance.TournamentFightButton.interactable = false;
                        ObjectList.Instance.ChampionFightButton.interactable = false;
                    }

                    else
                    {
                        t_tournamentTextColor.a = 1.0f;
                        t_tournamentImageColor.a = 1.0f;

                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.TournamentFightText.text = "Imperial City Tournament";
                        }
                        
                        else
                        {
                            ObjectList.Instance.TournamentFightText.text = "Tournoi de la Cité Impériale";
                        }

                        ObjectList.Instance.TournamentFightButton.interactable = true;

                        if (m_secondTournamentWins < 1)
                        {
                            ObjectList.Instance.ChampionFightButton.interactable = false;
                        }

                        else
                        {
                            t_championTextColor.a = 1.0f;
                            t_championRewardTextColor.a = 1.0f;
                            t_championRewardImageColor.a = 1.0f;
                            ObjectList.Instance.ChampionFightButton.interactable = true;
                        }
                    }

                    ObjectList.Instance.ChampionFightText.text = "+" + ((500 + (m_secondCityChampionWins * 75)) * ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1));
                }

                else
                {
                    if (m_combatWonCity3 < 20)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.TournamentFightText.text = "Royal Capital Tournament (" + (20 - m_combatWonCity3) + " more wins to participate)";
                        }

                        else
                        {
                            ObjectList.Instance.TournamentFightText.text = "Tournoi de la Capitale Royale (" + (20 - m_combatWonCity3) + " victoires de plus pour participer)";
                        }

                        ObjectList.Instance.TournamentFightButton.interactable = false;
                        ObjectList.Instance.ChampionFightButton.interactable = false;
                    }

                    else
                    {
                        t_tournamentTextColor.a = 1.0f;
                        t_tournamentImageColor.a = 1.0f;

                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.TournamentFightText.text = "Royal Capital Tournament";
                        }

                        else
                        {
                            ObjectList.Instance.TournamentFightText.text = "Tournoi de la Capitale Royale";
                        }

                        ObjectList.Instance.TournamentFightButton.interactable = true;

                        if (m_thirdTournamentWins < 1)
                        {
                            ObjectList.Instance.ChampionFightButton.interactable = false;
                        }

                        else
                        {
                            t_championTextColor.a = 1.0f;
                            t_championRewardTextColor.a = 1.0f;
                            t_championRewardImageColor.a = 1.0f;
                            ObjectList.Instance.ChampionFightButton.interactable = true;
                        }
                    }

                    ObjectList.Instance.ChampionFightText.text = "+" + ((500 + (m_thirdCityChampionWins * 75)) * ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1));
                }

                // Writes the adjusted colors back. The tournament image and champion reward image
                // are found by fixed child indexes under their buttons.
                ObjectList.Instance.TournamentFightText.color = t_tournamentTextColor;
                ObjectList.Instance.TournamentFightButton.transform.GetChild(1).GetComponent<Image>().color = t_tournamentImageColor;
                ObjectList.Instance.ChampionFightNameText.color = t_championTextColor;
                ObjectList.Instance.ChampionFightText.color = t_championRewardTextColor;
                ObjectList.Instance.ChampionFightButton.transform.GetChild(2).GetComponent<Image>().color = t_championRewardImageColor;

            }

            else
            {
                // Closing branch: restores the help button position and shows the options button.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.HelpButtonOriginalPos;
                ObjectList.Instance.BattleMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);

                // The town controls return only when no fight is starting. When RequestCombat
                // closes this menu, m_combatIsStarting is already true, so they stay hidden.
                if (!m_combatIsStarting)
                {
                    ObjectList.Instance.Joystick.gameObject.SetActive(true);
                    ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                    ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                }
                
                // The button sound plays only when the menu closes.
                ObjectList.Instance.Character.AudioSource.clip = ObjectList.Instance.ButtonPressSound;
                ObjectList.Instance.Character.AudioSource.Play();
            }
            
            // Runs after both opening and closing. When the battle menu is now showing,
            // MenuHandler creates a banner and sets help panel 1; otherwise it destroys the banner
            // if a menu was marked open.
            MenuHandler(1);
        }

        /// <summary>
        ///     Main menu
        /// </summary>
        public void MainMenu()
        {
            // During combat the main-menu action acts as a forfeit.
            if (!m_combatIsOn)
            {
                if (!ObjectList.Instance.MainMenuImage.gameObject.activeInHierarchy)
                {
                    // Opening the menu places the player at MainMenuSpawn in front of the menu and
                    // customization cameras and hides the town HUD.
                    ObjectList.Instance.Player.transform.position = ObjectList.Instance.MainMenuSpawn.position;
                    ObjectList.Instance.Player.transform.rotation = ObjectList.Instance.MainMenuSpawn.rotation;
                    ObjectList.Instance.MainMenuCamera.gameObject.SetActive(true);
                    ObjectList.Instance.MainMenuImage.gameObject.SetActive(true);
                    ObjectList.Instance.CharacterCustomizationCamera.gameObject.SetActive(true);
                    // IsInCombat is set true on the player's Animator while the menu shows and
                    // false when it closes.
                    ObjectList.Instance.Player.GetComponent<Animator>().SetBool("IsInCombat", true);
                    ObjectList.Instance.OptionsMenuImage.gameObject.SetActive(false);
                    ObjectList.Instance.TownCamera.gameObject.SetActive(false);
                    ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                    ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                    ObjectList.Instance.Joystick.gameObject.SetActive(false);
                    ObjectList.Instance.ForfeitText.transform.parent.gameObject.SetActive(false);
                    // The anvil sound is muted in the menu and set back to 0.1 when the menu
                    // closes.
                    ObjectList.Instance.AnvilAudioSource.volume = 0.0f;
                    ObjectList.Instance.ExpBarInfoText.transform.parent.gameObject.SetActive(false);
                    ObjectList.Instance.LevelText.gameObject.SetActive(false);

                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        ObjectList.Instance.NameLevelText.text = ObjectList.Instance.Character.Name + " (Level " + m_currentLevel + ")";
                    }

                    else
                    {
                        ObjectList.Instance.NameLevelText.text = ObjectList.Instance.Character.Name + " (Niveau " + m_currentLevel + ")";
                    }

                    m_isInMenu = true;
                    // Closes any combat-over panel still showing, along with its banner.
                    CloseCombatOverMenu();

                }

                else if (!ObjectList.Instance.CharacterCustomizationCanvas.gameObject.activeInHierarchy)
                {
                    // The menu cannot be left while the customization canvas is showing. Once it
                    // closes, CombatOver(2) shows the combat-over panel as a welcome screen with
                    // the gold total.
                    ObjectList.Instance.MainMenuImage.gameObject.SetActive(false);
                    ObjectList.Instance.MainMenuCamera.gameObject.SetActive(false);
                    ObjectList.Instance.CharacterCustomizationCamera.gameObject.SetActive(false);
                    ObjectList.Instance.Joystick.gameObject.SetActive(true);
                    ObjectList.Instance.Player.GetComponent<Animator>().SetBool("IsInCombat", false);
                    ObjectList.Instance.AnvilAudioSource.volume = 0.1f;
                    ObjectList.Instance.ExpBarInfoText.transform.parent.gameObject.SetActive(true);
                    ObjectList.Instance.LevelText.gameObject.SetActive(true);
                    m_isInMenu = false;
                    CombatOver(2);
                }
            }

            else
            {
                Forfeit();
            }
        }

        /// <summary>
        ///     Options menu
        /// </summary>
        public void OptionsMenu()
        {
            // Toggles: the first branch opens the options menu and the else branch closes it.
            if (!ObjectList.Instance.OptionsMenuImage.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.OptionsMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);
                ObjectList.Instance.HelpButton.gameObject.SetActive(false);

                // The return and quit buttons appear only when the main menu is not showing.
                // Outside combat the return text offers the main menu; in combat it offers a
                // forfeit and the fight pauses.
                if (!ObjectList.Instance.MainMenuImage.gameObject.activeInHierarchy)
                {
                    ObjectList.Instance.ReturnMainMenuButton.gameObject.SetActive(true);
                    ObjectList.Instance.QuitButton.gameObject.SetActive(true);

                    if (!m_combatIsOn)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.MainMenuOptionsText.text = "Return to Main Menu";
                        }

                        else
                        {
                            ObjectList.Instance.MainMenuOptionsText.text = "Retourner au Menu Principal";
                        }
                        
                        ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                        ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                    }

                    else
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.MainMenuOptionsText.text = "Forfeit";
                        }

                        else
                        {
                            ObjectList.Instance.MainMenuOptionsText.text = "Abandonner";
                        }
                        
                        // Pausing hides the combat UI, and closing the options reverses both.
                        m_combatIsPaused = true;
                        DeactivateCombatUI();
                    }
                }

                else
                {
                    ObjectList.Instance.ReturnMainMenuButton.gameObject.SetActive(false);
                    ObjectList.Instance.QuitButton.gameObject.SetActive(false);
                }

                // Opening the options always marks the player as in a menu, and closing always
                // clears that mark.
                m_isInMenu = true;
            }

            else
            {
                ObjectList.Instance.OptionsMenuImage.gameObject.SetActive(false);

                if (!ObjectList.Instance.MainMenuImage.gameObject.activeInHierarchy)
                {
                    ObjectList.Instance.Joystick.gameObject.SetActive(true);
                    ObjectList.Instance.OptionsButton.gameObject.SetActive(true);

                    // The help button comes back only outside combat, matching the rule that it
                    // stays hidden during fights.
                    if (!m_combatIsOn)
                    {
                        ObjectList.Instance.HelpButton.gameObject.SetActive(true);
                    }

                    // Closing the options mid-fight unpauses and restores the combat UI; outside
                    // combat it restores the gold display.
                    if (m_combatIsOn)
                    {
                        m_combatIsPaused = false;
                        ReactivateCombatUI();
                    }

                    else
                    {
                        ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                        ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                    }
                }

                m_isInMenu = false;
            }
        }

        /// <summary>
        ///     Adjusts the player's gold stat depending on his purchase
        /// </summary>
        /// <param name="p_type">the type of purchase</param>
        public void GoldSpent(int p_type)
        {
            // The clip is set for every type but played only for gold spending; types 0 and 5
            // spend points, not gold.
            ObjectList.Instance.Character.AudioSource.clip = ObjectList.Instance.BuyingSound;

            switch (p_type)
            {
                // Level up stat
                case 0:
                    // Type 0 spends one stat point.
                    m_statsPointsAvailable -= 1;
                    break;

                // Buy equipment
                case GoldAction.SHOP:
                    // Equipment costs ShopManager.PurchaseCost.
                    m_goldAmount -= ObjectList.Instance.ShopManager.PurchaseCost;
                    break;

                // Travel
                case 2:
                    // Travel costs WorldMapMenu.TravelCost, and the logo covers the move.
                    m_goldAmount -= ObjectList.Instance.WorldMapMenu.TravelCost;

                    StartCoroutine(LogoTransition());
                    break;

                // Buy potion
                case 3:
                    // Potions cost AlchimistMenu.PotionCost.
                    m_goldAmount -= ObjectList.Instance.AlchimistMenu.PotionCost;
                    break;

                // Upgrade equipment quality
                case GoldAction.BLACKSMITH_QUALITY:
                    // A quality upgrade costs an eighth of ShopManager.PurchaseCost, truncated and
                    // made non-negative: a cost of 400 charges 50.
                    m_goldAmount -= System.Math.Abs((int)((ObjectList.Instance.ShopManager.PurchaseCost * 0.50f) * 0.25f)); 
                    break;

                // Level up talent
                case 5:
                    // Type 5 spends one talent point.
                    m_talentPointsAvailable -= 1;
                    break;

                // Forfeit tournament
                case 6:
                    // The tournament forfeit fine is (city int + 1) * 500, the amount
                    // ReturnRequest quotes.
                    m_goldAmount -= (((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 500);
                    break;

                // Reset stats
                case 7:
                    // A stats reset costs 50 per level, the amount RequestStatsReset checks and
                    // displays.
                    m_goldAmount -= (50 * m_currentLevel);
                    break;

                default:
                    // Any other type changes no stat, but the sound and the gold text update below
                    // still run.
                    Debug.Log("0-7");
                    break;
            }

            if (p_type != 0 && p_type != 5)
            {
                ObjectList.Instance.Character.AudioSource.Play();
            }

            // Gold never stays negative: a 600 fine on 200 gold leaves 0.
            if (m_goldAmount < 0)
            {
                m_goldAmount = 0;
            }

            // The gold label is refreshed after every type, including the point-only ones.
            ObjectList.Instance.GoldAmountText[0].text = m_goldAmount.ToString();
        }

        /// <summary>
        ///     Handles the return-from-fight question panel
        /// </summary>
        public void ReturnRequest()
        {
            // Only sets the question text and shows its panel; the panel's buttons decide what
            // happens next. Outside combat it asks about returning to the main menu.
            if (!m_combatIsOn)
            {
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    ObjectList.Instance.ForfeitText.text = "Do you wish to return to the main menu?";
                }

                else
                {
                    ObjectList.Instance.ForfeitText.text = "Voulez-vous retourner au menu principal?";
                }
                
            }
            
            else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
            {
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    // The fine shown matches what GoldSpent(6) charges on a tournament forfeit:
                    // (city int + 1) * 500.
                    ObjectList.Instance.ForfeitText.text = "Are you sure you want to forfeit this tournament? You will pay a fine of " + (((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 500) + " golds as a penalty.";
                }

                else
                {
                    ObjectList.Instance.ForfeitText.text = "Êtes-vous sûr de vouloir abandonner ce tournoi? Vous allez devoir payer " + (((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation + 1) * 500) + " pièces d'or comme pénalité.";
                }
                
            }

            else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TUTORIAL)
            {
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    // A tutorial forfeit loses the reward because Forfeit sets m_hasForfeited and
                    // CombatOver pays no gold on a loss.
                    ObjectList.Instance.ForfeitText.text = "Are you sure you want to forfeit the combat tutorial? You will not receive your reward!";
                }

                else
                {
                    ObjectList.Instance.ForfeitText.text = "Êtes-vous sûr de vouloir abandonner le combat du tutoriel? Vous ne recevrez pas votre récompense!";
                }
                
            }
            
            else
            {
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    // For every other fight type, the text warns that forfeiting counts as a loss.
                    ObjectList.Instance.ForfeitText.text = "Are you sure you want to forfeit this match? This will result in a loss.";
                }

                else
                {
                    ObjectList.Instance.ForfeitText.text = "Êtes-vous sûr de vouloir abandonner ce match? Cela va entraîner une défaite.";
                }
                
            }

            // The panel's parent object is shown; Forfeit and MainMenu hide it again.
            ObjectList.Instance.ForfeitText.transform.parent.gameObject.SetActive(true);
        }

        /// <summary>
        ///     Resets the player's talent points
        /// </summary>
        public void ResetTalentPoints()
        {
            // TalentPointsSpent is read before ResetTalents is sent, so the refund uses the count
            // from before the reset.
            m_talentPointsAvailable += ObjectList.Instance.Character.TalentPointsSpent;
            ObjectList.Instance.Character.SendMessage("ResetTalents");
            // Hides a fixed child of the talents panel by index once the reset is done.
            ObjectList.Instance.HeroTalentsPanel.transform.GetChild(15).gameObject.SetActive(false);
        }

        /// <summary>
        ///     Player wants to reset his stats points
        /// </summary>
        /// <param name="p_hasAccepted">if the player has accepted the request</param>
        public void RequestStatsReset(bool p_hasAccepted)
        {
            // Called twice. With false it opens the confirmation panel with one of three messages;
            // with true it performs the reset after checking the gold again.
            if (!p_hasAccepted)
            {
                ObjectList.Instance.ClearStatsGoldCostImage.gameObject.SetActive(false);
                ObjectList.Instance.ClearStatsConfirmationPanel.gameObject.SetActive(true);

                // A stat total of 16 counts as no points spent, so the panel only offers closing.
                if (ObjectList.Instance.Character.Vitality + ObjectList.Instance.Character.Endurance + ObjectList.Instance.Character.Strength + ObjectList.Instance.Character.Agility == 16)
                {
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        ObjectList.Instance.ClearStatsText.text = "Try spending points first!";
                    }

                    else
                    {
                        ObjectList.Instance.ClearStatsText.text = "Essait de dépenser des points avant!";
                    }
                    
                    ObjectList.Instance.ClearStatsCloseButton.gameObject.SetActive(true);
                    ObjectList.Instance.ClearStatsYesButton.gameObject.SetActive(false);
                    ObjectList.Instance.ClearStatsNoButton.gameObject.SetActive(false);
                }

                else if (m_goldAmount < (50 * m_currentLevel))
                {
                    // Without 50 gold per level, the panel shows the cost and only offers closing.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        ObjectList.Instance.ClearStatsText.text = "You don't have the required gold amount to reset your stats!\n" + (50 * m_currentLevel);
                    }

                    else
                    {
                        ObjectList.Instance.ClearStatsText.text = "Vous n'avez pas le nombre de pièces d'or requis pour réinitialiser vos attributs\n" + (50 * m_currentLevel);
                    }
                    
                    ObjectList.Instance.ClearStatsCloseButton.gameObject.SetActive(true);
                    ObjectList.Instance.ClearStatsGoldCostImage.gameObject.SetActive(true);
                    ObjectList.Instance.ClearStatsYesButton.gameObject.SetActive(false);
                    ObjectList.Instance.ClearStatsNoButton.gameObject.SetActive(false);
                }

                else
                {
                    // Otherwise the panel shows the cost and offers yes and no.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    {
                        ObjectList.Instance.ClearStatsText.text = "Do you want to reset your stats? The cost is\n" + (50 * m_currentLevel);
                    }

                    else
                    {
                        ObjectList.Instance.ClearStatsText.text = "Voulez-vous réinitialiser vos attributs? Le coût est de\n" + (50 * m_currentLevel);
                    }
                    
                    ObjectList.Instance.ClearStatsYesButton.gameObject.SetActive(true);
                    ObjectList.Instance.ClearStatsNoButton.gameObject.SetActive(true);
                    ObjectList.Instance.ClearStatsGoldCostImage.gameObject.SetActive(true);
                    ObjectList.Instance.ClearStatsCloseButton.gameObject.SetActive(false);
                }
            }

            else
            {
                // Gold is checked again before the reset. With too little, nothing resets, but the
                // panel still closes.
                int t_amountGoldNeeded = 50 * m_currentLevel;

                if (m_goldAmount >= t_amountGoldNeeded)
                {
                    // Stat points are rebuilt as 4 per level gained, the same rate ExpGainedEvent
                    // grants them; level 1 has none.
                    m_statsPointsAvailable = (m_currentLevel - 1) * 4;
                    // ResetStats is sent after the points are set. At level 6 the player gets 20
                    // points back, and GoldSpent(7) charges 300.
                    ObjectList.Instance.Character.SendMessage("ResetStats");
                    ObjectList.Instance.TrainingMenu.PlayerStats();
                    GoldSpent(7);
                }

                // The confirmation panel closes whether or not the reset happened.
                ObjectList.Instance.ClearStatsConfirmationPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        ///     Opens the reward panel after the player wins a tournament
        /// </summary>
        IEnumerator RequestTournamentReward()
        {
            // Waits 2.5 s after the win before asking the reward manager for the tournament
            // reward.
            yield return new WaitForSeconds(2.5f);
            ObjectList.Instance.RewardManager.SendMessage("TournamentEpicReward");
        }

        /// <summary>
        ///     Adds a reward gotten from the reward menu
        ///     after watching an ad
        /// </summary>
        public void ClaimReward()
        {
            // Pays once per reward. m_hasClaimedReward must be false, and the button must show the
            // English or the French claim text.
            if (!m_hasClaimedReward)
            {
                if (ObjectList.Instance.RewardAdButtonText.text == "Claim" || ObjectList.Instance.RewardAdButtonText.text == "Réclamer")
                {
                    m_hasClaimedReward = true;
                    // Adds the reward manager's gold, refreshes the label, and only then sends
                    // ResetGoldReward, so the amount is read before it is reset.
                    m_goldAmount += ObjectList.Instance.RewardManager.GoldReward;
                    ObjectList.Instance.GoldAmountText[0].text = ObjectList.Instance.MainManager.GoldAmount.ToString();
                    ObjectList.Instance.RewardManager.SendMessage("ResetGoldReward");
                }
            }
        }

        /// <summary>
        ///     Updates the player's standard stats
        /// </summary>
        /// <param name="p_generalInfo">all general stats the player has</param>
        public void UpdateGeneralInfo(int[] p_generalInfo)
        {
            // Game stats
            if (ObjectList.Instance.SaveManager.IsLoading)
            {
                // Applied only while SaveManager.IsLoading. Fixed layout: 0-2 city wins, 3 losses,
                // 4 gold, 5-7 tournament wins, 8-10 champion wins, then 12-18 level, experience,
                // required experience, talent points, stat points, tutorial state and challenge
                // wins. Index 11 is not read here.
                m_combatWonCity1 = p_generalInfo[0];
                m_combatWonCity2 = p_generalInfo[1];
                m_combatWonCity3 = p_generalInfo[2];
                m_combatLost = p_generalInfo[3];

                m_goldAmount = p_generalInfo[4];

                m_firstTournamentWins = p_generalInfo[5];
                m_secondTournamentWins = p_generalInfo[6];
                m_thirdTournamentWins = p_generalInfo[7];

                m_firstCityChampionWins = p_generalInfo[8];
                m_secondCityChampionWins = p_generalInfo[9];
                m_thirdCityChampionWins = p_generalInfo[10];

                m_currentLevel = p_generalInfo[12];
                m_currentEXPGained = p_generalInfo[13];
                // Required experience is taken as stored rather than recomputed from the level.
                m_expRequiredToLevel = p_generalInfo[14];
                m_talentPointsAvailable = p_generalInfo[15];
                m_statsPointsAvailable = p_generalInfo[16];
                m_tutorialCompletionState = p_generalInfo[17];
                m_blacksmithChallengeWins = p_generalInfo[18];

                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    ObjectList.Instance.WinLoseText.text = "Wins/Loses: " + (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) + "/" + m_combatLost;
                }
                    
                else
                {
                    ObjectList.Instance.WinLoseText.text = "Victoires/Défaites: " + (m_combatWonCity1 + m_combatWonCity2 + m_combatWonCity3) + "/" + m_combatLost;
                }
                
                ObjectList.Instance.GoldAmountText[0].text = m_goldAmount.ToString();
                // The slider and label follow the same whole-percent rule as ExpGainedEvent.
                ObjectList.Instance.ExpSlider.value = (int)(((double)m_currentEXPGained / m_expRequiredToLevel) * 100);
                ObjectList.Instance.ExpBarInfoText.text = m_currentEXPGained + "/" + m_expRequiredToLevel + " (" + ObjectList.Instance.ExpSlider.value + "%)";

                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                {
                    ObjectList.Instance.LevelText.text = "Level " + m_currentLevel;
                }

                else
                {
                    ObjectList.Instance.LevelText.text = "Niveau " + m_currentLevel;
                }
            }
        }

        /// <summary>
        ///     Handles the different game options
        /// </summary>
        public void ToggleSettings(int p_type)
        {
            switch (p_type)
            {
                // Sound option
                case 0:
                    // Turning sound off mutes the global AudioListener. The button sound plays
                    // only when sound is turned back on, so it can be heard.
                    if (!ObjectList.Instance.SoundToggle.isOn)
                    {
                        m_gameSoundStatus = 0;
                        AudioListener.volume = 0.0f;
                    }

                    else
                    {
                        m_gameSoundStatus = 1;
                        AudioListener.volume = 1.0f;
                        ButtonPress();
                    }
                    break;

                // Music option
                case 1:
                    // Turning music off sets the music source to 0. Turning it on sets 0.25, the
                    // same level FightCountdown uses for combat music.
                    if (!ObjectList.Instance.MusicToggle.isOn)
                    {
                        m_gameMusicStatus = 0;
                        ObjectList.Instance.MusicAudioSource.volume = 0.0f;
                    }

                    else
                    {
                        m_gameMusicStatus = 1;
                        ObjectList.Instance.MusicAudioSource.volume = 0.25f;
                        ButtonPress();
                    }
                    break;

                // Camera view option
                case 2:
                    // The camera view setting only records 0 or 1; during combat the camera is
                    // asked to change angle at once.
                    if (!ObjectList.Instance.ViewToggle.isOn)
                    {
                        m_combatCameraView = 0;
                    }

                    else
                    {
                        m_combatCameraView = 1;
                    }

                    ButtonPress();

                    if (ObjectList.Instance.MainManager.CombatIsOn)
                    {
                        ObjectList.Instance.CombatCamera.SendMessage("ChangeCameraAngle");
                    }
                    break;

                // Auto target option
                case 3:
                    // Auto target records 0 or 1. In combat it also toggles a fixed child, by
                    // index, of the character's transform.
                    if (!ObjectList.Instance.AutoTargetToggle.isOn)
                    {
                        m_autoTargetStatus = 0;
                        if (ObjectList.Instance.MainManager.CombatIsOn)
                        {
                            ObjectList.Instance.Character.transform.GetChild(13).gameObject.SetActive(false);
                        }
                    }

                    else
                    {
                        m_autoTargetStatus = 1;
                        if (ObjectList.Instance.MainManager.CombatIsOn)
                        {
                            ObjectList.Instance.Character.transform.GetChild(13).gameObject.SetActive(true);
                        }
                    }

                    ButtonPress();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a new smart-size banner at the bottom of the screen with an empty AdRequest and
        /// loads it; each call stores the new BannerView in m_bannerAd.
        /// </summary>
        void CreateBannerAd()
        {
            string t_bannerAdID = "YOUR_BANNER_AD_UNIT_ID";
            AdRequest t_request = new AdRequest.Builder().Build();
            m_bannerAd = new BannerView(t_bannerAdID, AdSize.SmartBanner, AdPosition.Bottom);
            m_bannerAd.LoadAd(t_request);
        }

        /// <summary>
        /// Destroys the BannerView last stored by CreateBannerAd.
        /// </summary>
        void DestroyBannerAd()
        {
            m_bannerAd.Destroy();
        }

        /// <summary>
        /// Requests a reward video only outside combat and only before one has been watched for
        /// this result. HandleOnAdLoaded shows the video once loading finishes.
        /// </summary>
        public void WatchRewardAdVideo()
        {
            if (!m_combatIsOn && !m_hasAlreadyWatchedRewardVideo)
            {
                string t_rewardAdID = "YOUR_REWARD_AD_UNIT_ID";
                m_rewardVideoAd.LoadAd(new AdRequest.Builder().Build(), t_rewardAdID);
            }
        }

        /// <summary>
        /// Shows the loaded video at once and blocks ClaimReward until HandleOnAdRewarded
        /// re-enables it.
        /// </summary>
        void HandleOnAdLoaded(object p_sender, System.EventArgs p_args)
        {
            m_rewardVideoAd.Show();
            m_hasClaimedReward = true;
        }

        /// <summary>
        /// Marks the video as watched whether or not a reward was granted, so WatchRewardAdVideo
        /// loads no other video for this result.
        /// </summary>
        void HandleOnAdClosed(object p_sender, System.EventArgs p_args)
        {
            m_hasAlreadyWatchedRewardVideo = true;
        }

        /// <summary>
        /// Granting the reward marks the video as watched and lets ClaimReward pay once.
        /// </summary>
        void HandleOnAdRewarded(object p_sender, Reward p_args)
        {
            m_hasAlreadyWatchedRewardVideo = true;
            m_hasClaimedReward = false;
        }

        /// <summary>
        ///     Reactivates the combat UI elements
        /// </summary>
        void ReactivateCombatUI()
        {
            // Shows the fight HUD. It runs when CombatIncoming starts a fight and when the options
            // menu closes mid-fight.
            ObjectList.Instance.PlayerHealthSlider.gameObject.SetActive(true);
            ObjectList.Instance.PlayerHealthPercentageText.gameObject.SetActive(true);
            ObjectList.Instance.PlayerStaminaSlider.gameObject.SetActive(true);
            ObjectList.Instance.PlayerStaminaPercentageText.gameObject.SetActive(true);
            ObjectList.Instance.HealthIcon.gameObject.SetActive(true);
            ObjectList.Instance.StaminaIcon.gameObject.SetActive(true);
            ObjectList.Instance.BlockButton.transform.parent.gameObject.SetActive(true);
            ObjectList.Instance.BlockButton.gameObject.SetActive(true);
            ObjectList.Instance.Attack1Button.gameObject.SetActive(true);
            ObjectList.Instance.Attack2Button.gameObject.SetActive(true);
            
            // && binds tighter than ||. The special attack therefore shows whenever a city-one
            // tournament has been won, and otherwise only for a Spartan outside the tutorial.
            if (m_firstTournamentWins > 0 || ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TUTORIAL)
            {
                ObjectList.Instance.SpecialAttackButton.gameObject.SetActive(true);
            }
            
            else
            {
                ObjectList.Instance.SpecialAttackButton.gameObject.SetActive(false);
            }

            ObjectList.Instance.HealthPotionButton.gameObject.SetActive(true);
            ObjectList.Instance.StaminaPotionButton.gameObject.SetActive(true);

            // The blacksmith panel shows only in a blacksmith challenge; DeactivateCombatUI hides
            // it in every case.
            if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.BLACKSMITHCHALLENGE)
            {
                ObjectList.Instance.BlacksmithChallengePanel.gameObject.SetActive(true);
            }
        }

        /// <summary>
        ///     Deactivates the combat UI elements
        /// </summary>
        void DeactivateCombatUI()
        {
            // Hides the whole fight HUD and the joystick. It runs when the options pause a fight
            // and when CombatOverMenu returns the player to town.
            ObjectList.Instance.PlayerHealthSlider.gameObject.SetActive(false);
            ObjectList.Instance.PlayerHealthPercentageText.gameObject.SetActive(false);
            ObjectList.Instance.PlayerStaminaSlider.gameObject.SetActive(false);
            ObjectList.Instance.PlayerStaminaPercentageText.gameObject.SetActive(false);
            ObjectList.Instance.HealthIcon.gameObject.SetActive(false);
            ObjectList.Instance.StaminaIcon.gameObject.SetActive(false);
            ObjectList.Instance.BlockButton.transform.parent.gameObject.SetActive(false);
            ObjectList.Instance.BlockButton.gameObject.SetActive(false);
            ObjectList.Instance.Attack1Button.gameObject.SetActive(false);
            ObjectList.Instance.Attack2Button.gameObject.SetActive(false);
            
            if (ObjectList.Instance.SpecialAttackButton.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.SpecialAttackButton.gameObject.SetActive(false);
            }
            
            ObjectList.Instance.HealthPotionButton.gameObject.SetActive(false);
            ObjectList.Instance.StaminaPotionButton.gameObject.SetActive(false);
            // The joystick is hidden too; CloseCombatOverMenu or closing the options brings it
            // back.
            ObjectList.Instance.Joystick.gameObject.SetActive(false);
            ObjectList.Instance.BlacksmithChallengePanel.gameObject.SetActive(false);
        }

        /// <summary>
        ///     Plays the button press sound
        /// </summary>
        public void ButtonPress()
        {
            // The button sound is skipped when the character has no audio source.
            if (ObjectList.Instance.Character.AudioSource != null)
            {
                ObjectList.Instance.Character.AudioSource.clip = ObjectList.Instance.ButtonPressSound;
                ObjectList.Instance.Character.AudioSource.Play();
            }
        }

        /// <summary>
        ///     Quits the game and saves data
        /// </summary>
        public void Quit()
        {
            // Saves before quitting unless a hero class is only being previewed.
            if (!ObjectList.Instance.SaveManager.IsPreviewingClass)
            {
                ObjectList.Instance.SaveManager.Save();
            }

            Application.Quit();
        }

        /// <summary>
        /// Called with a menu number after that menu toggles. It resets m_helpPanelID to 0; if the
        /// menu is now showing, it marks in-menu, sets that menu's help id and, for most menus,
        /// creates a banner. If the menu has just closed while m_isInMenu was set, it destroys the
        /// banner. The shop, reward info and customization cases never touch ads, and m_isInMenu
        /// ends true only when the named menu counts as showing.
        /// </summary>
        public void MenuHandler(int p_menu)
        {
            bool t_shouldCreateAd = false;
            bool t_shouldDestroyAd = false;
            bool t_inMenuState = false;
            m_helpPanelID = 0;

            switch (p_menu)
            {
                // Main
                case 0:
                    // Case 0 checks the combat-over panel: if it is showing, a banner is created
                    // and the in-menu state is set.
                    if (ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy)
                    {
                        t_shouldCreateAd = true;
                        t_inMenuState = true;
                    }

                    else if (m_isInMenu)
                    {
                        t_shouldDestroyAd = true;
                    }
                    break;

                // Battle menu
                case 1:
                    if (ObjectList.Instance.BattleMenuImage.gameObject.activeInHierarchy)
                    {
                        m_helpPanelID = 1;
                        t_shouldCreateAd = true;
                        t_inMenuState = true;
                    }

                    else if (m_isInMenu)
                    {
                        t_shouldDestroyAd = true;
                    }
                    break;

                // Shop
                case 2:
                    // The shop sets help panel 2 and the in-menu state but creates or destroys no
                    // banner.
                    if (ObjectList.Instance.ShopCanvas.gameObject.activeInHierarchy)
                    {
                        t_inMenuState = true;
                        m_helpPanelID = 2;
                    }
                    break;

                // Alchimist
                case 3:
                    if (ObjectList.Instance.AlchimistMenuImage.gameObject.activeInHierarchy)
                    {
                        t_shouldCreateAd = true;
                        t_inMenuState = true;
                        m_helpPanelID = 3;
                    }

                    else if (m_isInMenu)
                    {
                        t_shouldDestroyAd = true;
                    }
                    break;

                // World map
                case 4:
                    if (ObjectList.Instance.WorldMapMenuImage.gameObject.activeInHierarchy)
                    {
                        t_shouldCreateAd = true;
                        t_inMenuState = true;
                        m_helpPanelID = 4;
                    }

                    else if (m_isInMenu)
                    {
                        t_shouldDestroyAd = true;
                    }
                    break;

                // Training
                case (int)e_MENU_TYPE.TRAINING_MENU:
                    // While the combat-over panel is up, training neither creates a banner nor
                    // marks the in-menu state, leaving the banner created by CombatOverMenu
                    // untouched.
                    if (ObjectList.Instance.TrainingMenuImage.gameObject.activeInHierarchy && !ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy)
                    {
                        t_shouldCreateAd = true;
                        t_inMenuState = true;
                        m_helpPanelID = 5;
                    }

                    else if (m_isInMenu && !ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy)
                    {
                        t_shouldDestroyAd = true;
                    }
                    break;

                // Reward video
                case (int)e_MENU_TYPE.REWARD_VIDEO_MENU:
                    if (ObjectList.Instance.RewardVideoMenuImage.gameObject.activeInHierarchy)
                    {
                        t_shouldCreateAd = true;
                        t_inMenuState = true;
                        m_helpPanelID = 6;
                    }

                    else if (m_isInMenu)
                    {
                        t_shouldDestroyAd = true;
                    }
                    break;

                // Reward info
                case (int)e_MENU_TYPE.REWARD_INFO_MENU:
                    // Reward info and character customization only set the in-menu state; neither
                    // has a help id or a banner.
                    if (ObjectList.Instance.RewardInfoMenu.gameObject.activeInHierarchy)
                    {
                        t_inMenuState = true;
                    }
                    break;

                // Character customization
                case 8:
                    if (ObjectList.Instance.CharacterCustomizationCanvas.gameObject.activeInHierarchy)
                    {
                        t_inMenuState = true;
                    }
                    break;

                default:
                    break;
            }

            // Creating takes precedence over destroying, so at most one of the two happens per
            // call.
            if (t_shouldCreateAd)
            {
                CreateBannerAd();
            }

            else if (t_shouldDestroyAd)
            {
                DestroyBannerAd();
            }

            // m_isInMenu is overwritten on every call, so closing a menu or passing an unknown
            // number leaves it false.
            m_isInMenu = t_inMenuState;
        }
    }
}
