using GladiatorGame.Character;
using GladiatorGame.Equipment;
using GladiatorGame.Others;
using GladiatorGame.Pooling;
using GladiatorGame.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// Scene-wide registry that holds references to managers, UI widgets, cameras, spawn points,
    /// colours and sounds. Almost every reference is found by a fixed child index, so reordering,
    /// inserting or removing objects in the scene hierarchy silently changes what each field points
    /// at. An index past the child count throws. A child without the expected component leaves the
    /// field null.
    /// </summary>
    public class ObjectList : MonoBehaviour
    {
        #region Variables
        //Singleton Object
        private static ObjectList m_instance;

        //Game Managers
        private MainManager m_mainManager;
        private StatsManager m_statsManager;     
        private EquipmentManager m_equipmentManager;
        private ShopManager m_shopManager;
        private CombatManager m_combatManager;
        private SpawnManager m_spawnManager;
        private WorldMapManager m_worldMapManager;
        private SaveManager m_saveManager;
        private CustomizationManager m_customizationManager;
        private TutorialManager m_tutorialManager;
        private AchievementsManager m_achievementsManager;
        private NPCManager m_blacksmithReference;
        private RewardManager m_rewardManager;
        private TranslationManager m_translationManager;
        private WavesMobPooler m_wavesMobPooler;

        //Components
        private Character.Character m_character;
        private TrainingMenu m_trainingMenu;
        private WorldMapMenu m_worldMapMenu;
        private AlchimistMenu m_alchimistMenu;
        private CheckSpawn m_checkSpawn;
        private FeetParticleEvents m_feetParticleEvents;
        private WeaponsParticleEvents m_weaponsParticleEvents;
        private TexturePainter m_texturePainter;
        private IntroductionCamera m_bossIntroduction;
        private IntroductionCamera m_playerIntroduction;
        private DigitalRubyShared.FingersJoystickScript m_joystick;

        //Spawn Zones
        private Collider m_wave1SpawnZone;
        private Collider m_wave2SpawnZone;
        private Collider m_lastWaveSpawnZone;
        private Collider m_playersSpawnZone;
        private Collider m_arena2Wave1SpawnZone;
        private Collider m_arena2Wave2SpawnZone;
        private Collider m_arena2LastWaveSpawnZone;
        private Collider m_arena2PlayersSpawnZone;
        private Transform[] m_freeForAllSpawns;
        private Transform m_citySpawn;
        private Transform m_mainMenuSpawn;

        //Parents
        private Transform m_allGameEquipmentParent;
        private Transform m_mobParent;
        private Transform m_playerParent;
        private Transform m_projectileParent;
        private Transform m_specialAttacksParent;
        private Transform m_groundSpikesParent;

        //Shop
        private List<Transform> m_shopEquipmentPos = new List<Transform>();

        //Text
        private List<Text> m_playerGoldAmountText = new List<Text>();
        private List<Text> m_playerStatsText = new List<Text>();
        private List<Text> m_statPointsLeftText = new List<Text>();
        private List<Text> m_achievementNamesText = new List<Text>();
        private List<Text> m_achievementDescriptionsText = new List<Text>();
        private Text m_goldGainedText;
        private Text m_winLoseText;
        private Text m_normalFightText;
        private Text m_freeForAllFightText;
        private Text m_championFightText;
        private Text m_itemNameText;
        private Text m_itemStatsText;
        private Text m_fightTimerCountdownText;
        private Text m_currentLocationText;
        private Text m_cityNameText;
        private Text m_cityDescText;
        private Text m_weirdGuyText;
        private Text m_playerHealthPercentageText;
        private Text m_playerStaminaPercentageText;
        private Text m_rewardText;
        private Text m_upgradeInfoText;
        private Text m_upgradeResultText;
        private Text m_hpWoutText;
        private Text m_stamWoutText;
        private Text m_dpsWoutText;
        private Text m_apsWoutText;
        private Text m_hpWText;
        private Text m_stamWText;
        private Text m_dpsWText;
        private Text m_apsWText;
        private Text m_rewardAdButtonText;
        private Text m_tournamentFightText;
        private Text m_blacksmithChallengeKillAmountText;
        private Text m_blacksmithChallengeTimerText;
        private Text m_expGainedText;
        private Text m_talentPointsAvailableText;
        private Text m_criticalChanceText;
        private Text m_lifeStealText;
        private Text m_stabBonusText;
        private Text m_slashBonusText;
        private Text m_dodgeChanceText;
        private Text m_thornDamageText;
        private Text m_armorBonusDamageText;
        private Text m_halfLifeBonusDamageText;
        private Text m_slashThrowUpgradeText;
        private Text m_stabUpgradeText;
        private Text m_specialUpgradeText;
        private Text m_stabStacksCounterText;
        private Text m_tutorialText;
        private Text m_achievementUnlockedNameText;
        private Text m_buyButtonText;
        private Text m_forfeitText;
        private Text m_championFightNameText;
        private Text m_nameLevelText;
        private Text m_expBarInfoText;
        private Text m_levelText;
        private Text m_challengeWinText;
        private Text m_clearStatsText;
        private Text m_arenaBannerText;
        private Text m_alchemistBannerText;
        private Text m_defeatBannerText;
        private Text m_lootboxBannerText;
        private Text m_optionsBannerText;
        private Text m_trainingBannerText;
        private Text m_victoryBannerText;
        private Text m_welcomeBannerText;
        private Text m_saveCustoText;
        private Text m_clearCustoText;
        private Text m_undoCustoText;
        private Text m_doneCustoText;
        private Text m_skinColorsTitleText;
        private Text m_brushSizeText;
        private Text m_brushTypesText;
        private Text m_brushColorText;
        private Text m_heroNameTitleText;
        private Text m_emptySelectionCustoText;
        private Text m_empySelectionCloseText;
        private Text m_clearConfirmationText;
        private Text m_clearConfirmationYesText;
        private Text m_clearConfirmationNoText;
        private Text m_selectArmorText;
        private Text m_selectHelmetText;
        private Text m_selectShieldText;
        private Text m_selectWeaponText;
        private Text m_equipButtonText;
        private Text m_unEquipButtonText;
        private Text m_returnShopButtonText;
        private Text m_qualityButtonText;
        private Text m_tryUpgradeButtonText;
        private Text m_cancelUpgradeButtonText;
        private Text m_closeUpgradeInfoPanelText;
        private Text m_playButtonText;
        private Text m_newGameButtonText;
        private Text m_creditsButtonText;
        private Text m_settingsButtonText;
        private Text m_exitButtonText;
        private Text m_mainMenuOptionsText;
        private Text m_quitGameOptionsText;
        private Text m_closeOptionsText;
        private Text m_soundOptionsText;
        private Text m_achievementsButtonText;
        private Text m_musicOptionsText;
        private Text m_topViewText;
        private Text m_closerViewText;
        private Text m_autoTargetText;
        private Text m_languagesOptionsText;
        private Text m_returnConfirmationYesText;
        private Text m_returnConfirmationNoText;
        private Text m_exitConfirmationText;
        private Text m_exitConfirmationYesText;
        private Text m_exitConfirmationNoText;
        private Text m_achievementPanelTitleText;
        private Text m_lockedText;
        private Text m_unlockedText;
        private Text m_closeAchievementPanelText;
        private Text m_creditsTitleText;
        private Text m_creditsText;
        private Text m_closeCreditsText;
        private Text m_tutorialYesText;
        private Text m_tutorialNoText;
        private Text m_tutorialCloseText;
        private Text m_tutorialPreviousText;
        private Text m_tutorialNextText;
        private Text m_rewardVideoWatchText;
        private Text m_rewardVideoNoText;
        private Text m_rewardVideoCloseText;
        private Text m_battleMenuTitleText;
        private Text m_battleMenuCloseText;
        private Text m_healthPotionsText;
        private Text m_staminaPotionsText;
        private Text m_closeAlchemistText;
        private Text m_worldMapText;
        private Text m_gladiatorPeakText;
        private Text m_imperialCityText;
        private Text m_royalCapitalText;
        private Text m_worldMapCloseText;
        private Text m_travelText;
        private Text m_closeTravelText;
        private Text m_trainingVitalityText;
        private Text m_trainingEnduranceText;
        private Text m_trainingStrengthText;
        private Text m_trainingAgilityText;
        private Text m_trainingStatsButtonText;
        private Text m_closeTrainingText;
        private Text m_trainingTalentsText;
        private Text m_trainingHeroStatsTitleText;
        private Text m_trainingWithoutEquipmentText;
        private Text m_trainingWithEquipmentText;
        private Text m_trainingTotalHealthText;
        private Text m_trainingTotalStaminaText;
        private Text m_trainingDPSText;
        private Text m_trainingAPSText;
        private Text m_trainingHeroStatsCloseText;
        private Text m_trainingTalentsTitleText;
        private Text m_trainingTalentsCloseButtonText;
        private Text m_trainingResetTalentsButtonText;
        private Text m_trainingResetTalentsConfirmationText;
        private Text m_trainingResetTalentsYesText;
        private Text m_trainingResetTalentsNoText;
        private Text m_trainingClearStatsCloseText;
        private Text m_trainingClearStatsYesText;
        private Text m_trainingClearStatsNoText;
        private Text m_newGameConfirmationText;
        private Text m_newGameConfirmationYesText;
        private Text m_newGameConfirmationNoText;
        private Text m_normalCombatText;
        private Text m_freeForAllCombatText;
        private Text m_challengeChampionText;
        private Text m_achievementUnlockedTitleText;
        private Text m_healthPotionQuantityText;
        private Text m_healthPotionCooldownText;
        private Text m_staminaPotionQuantityText;
        private Text m_staminaPotionCooldownText;

        //Sliders
        private Slider m_playerHealthSlider;
        private Slider m_playerStaminaSlider;
        private Slider m_redColorSlider;
        private Slider m_greenColorSlider;
        private Slider m_blueColorSlider;
        private Slider m_brushSizeSlider;
        private Slider m_expSlider;

        //Images
        private Image m_combatOverMenuImage;
        private Image m_selectedCategoryItemInfoImage;
        private Image m_trainingMenuImage;
        private Image m_heroStatsInfoImage;
        private Image m_heroTalentsPanel;
        private Image m_worldMapMenuImage;
        private Image m_worldMapOptionsMenuImage;
        private Image m_alchimistMenuImage;
        private Image m_battleMenuImage;
        private Image m_optionsMenuImage;
        private Image m_mainMenuImage;
        private Image m_rewardVideoMenuImage;
        private Image m_goldGainImage;
        private Image m_goldAmountImage;
        private Image m_totalGoldImage;
        private Image m_rewardInfoMenu;
        private Image m_skinColorsNameMenu;
        private Image m_paintingMenu;
        private Image m_clearPaintingConfirmation;
        private Image m_emptySelectionWarningMenu;
        private Image m_upgradeItemInfoImage;
        private Image m_upgradeResultImage;
        private Image m_closedChestImage;
        private Image m_openedChestImage;
        private Image m_goldRewardAdImage;
        private Image m_blacksmithChallengePanel;
        private Image m_newGameConfirmationPanel;
        private Image m_healthIcon;
        private Image m_staminaIcon;
        private Image m_welcomeBanner;
        private Image m_victoryBanner;
        private Image m_defeatBanner;
        private Image m_starsBackground;
        private Image m_firstStar;
        private Image m_middleStar;
        private Image m_lastStar;
        private Image m_deathIcon;
        private Image m_stabStack1;
        private Image m_stabStack2;
        private Image m_stabStack3;
        private Image m_resultColorImage;
        private Image m_logoScreen;
        private Image m_tutorialPanel;
        private Image m_achievementPopup;
        private Image m_achievementPanel;
        private Image m_blacksmithChallengeWinPopup;
        private Image m_clearStatsConfirmationPanel;
        private Image m_clearStatsGoldCostImage;
        private Image m_stabGladiatorImage;
        private Image m_stabSpartanImage;

        //Buttons
        private Button m_tournamentFightButton;
        private Button m_championFightButton;
        private Button m_returnMainMenuButton;
        private Button m_quitButton;
        private Button m_newGameButton;
        private Button m_trainVitalityButton;
        private Button m_trainEnduranceButton;
        private Button m_trainStrengthButton;
        private Button m_trainAgilityButton;
        private Button m_travelButton;
        private Button m_returnShopButton;
        private Button m_previousChoiceButton;
        private Button m_nextChoiceButton;
        private Button m_previousChoiceSubTypeWeaponButton;
        private Button m_nextChoiceSubTypeWeaponButton;
        private Button m_buyButton;
        private Button m_equipButton;
        private Button m_unEquipButton;
        private Button m_upgradeButton;
        private Button m_tryUpgradeButton;
        private Button m_blockButton;
        private Button m_attack1Button;
        private Button m_attack2Button;
        private Button m_specialAttackButton;
        private Button m_buyHealthPotionsButton;
        private Button m_buyStaminaPotionsButton;
        private Button m_healthPotionButton;
        private Button m_staminaPotionButton;
        private Button m_optionsButton;
        private Button m_customizationButton;
        private Button m_clearPaintButton;
        private Button m_undoPaintButton;
        private Button m_returnCustomizationButton;
        private Button m_rewardAdButton;
        private Button m_playButton;
        private Button m_criticalChanceButton;
        private Button m_lifeStealButton;
        private Button m_stabBonusButton;
        private Button m_slashBonusButton;
        private Button m_dodgeChanceButton;
        private Button m_thornDamageButton;
        private Button m_armorBonusDamageButton;
        private Button m_halfLifeBonusDamageButton;
        private Button m_stabUpgradeButton;
        private Button m_slashThrowUpgradeButton;
        private Button m_specialUpgradeButton;
        private Button m_helpButton;
        private Button m_previousAchievementPage;
        private Button m_nextAchievementPage;
        private Button m_clearStatsCloseButton;
        private Button m_clearStatsYesButton;
        private Button m_clearStatsNoButton;
        private List<Button> m_shopCategoryButtons = new List<Button>();
        private List<Button> m_skinColorsButtons = new List<Button>();
        private List<Button> m_tutorialPanelButtons = new List<Button>();

        //Toggles
        private Toggle m_soundToggle;
        private Toggle m_musicToggle;
        private Toggle m_viewToggle;
        private Toggle m_autoTargetToggle;

        //Colors
        private Color m_lockedAchievementColor;
        private Color m_unlockedAchievementColor;
        private Color m_tournamentTextColor;
        private Color m_tournamentImageColor;
        private Color m_championNameColor;
        private Color m_championRewardColor;
        private Color m_championRewardImageColor;

        //Sounds
        private AudioClip m_armorBreakSound;
        private AudioClip m_armorHitSound;
        private AudioClip m_blockingSound;
        private AudioClip m_hitLeftSound;
        private AudioClip m_hitRightSound;
        private AudioClip m_hitBackSound;
        private AudioClip m_dyingSound;
        private AudioClip m_drinkPotionSound;
        private AudioClip m_stabThrowHookSound;
        private AudioClip m_defeatSound;
        private AudioClip m_victorySound;
        private AudioClip m_doorOpenSound;
        private AudioClip m_runningSound;
        private AudioClip m_slashSound;
        private AudioClip m_buyingSound;
        private AudioClip m_buttonPressSound;
        private AudioClip m_townMainMenuMusic;
        private AudioClip m_combatMusic;
        private AudioClip m_drumrollSound;
        private AudioClip m_rapidBrakingSound;
        private AudioSource m_anvilAudioSource;
        private AudioSource m_musicAudioSource;

        //Physic Objects
        private GameObject m_boomerang;
        private GameObject m_darts;     
        private GameObject m_energySlash;  
        private GameObject m_hook;
        private GameObject m_groundSmash;
        private GameObject m_groundSpike;
        private GameObject m_rapidAttacks;
        private GameObject m_plasmaOrb;
        private GameObject m_plague;
        private GameObject m_player;
        private GameObject m_cityStuff;

        //Cameras
        private Camera m_townCamera;
        private Camera m_combatCamera;
        private Camera m_shopCamera;
        private Camera m_mainMenuCamera;
        private Camera m_characterCustomizationCamera;
        private Camera m_bossIntroductionCamera;
        private Camera m_playerIntroductionCamera;

        //Player
        private Vector3 m_startingCameraPos;
        private List<GameObject> m_playersInScene = new List<GameObject>();
        private List<GameObject> m_playersParts = new List<GameObject>();

        //Other
        private Vector3 m_helpButtonOriginalPos;
        private Vector3 m_joystickOriginalPos;
        private InputField m_nameInput;

        //Equipment
        private List<GameObject> m_allGameEquipment = new List<GameObject>();
        private List<GameObject> m_playerOwnedEquipment = new List<GameObject>();

        //Arena and cities
        private List<GameObject> m_arenas = new List<GameObject>();
        private List<GameObject> m_cities = new List<GameObject>();

        //Canvases
        private Canvas m_mainCanvas;
        private Canvas m_shopCanvas;
        private Canvas m_characterCustomizationCanvas;
        private RectTransform m_joystickUITransform;
        #endregion Variables

        #region Life-Cycle
        /// <summary>
        /// Called when an instance is called.
        /// </summary>
        private void Awake()
        {
            //Singleton
            if (m_instance == null)
            {
                // The lookup returns the first ObjectList on this GameObject. A second ObjectList
                // on the same object fails the check below and destroys the whole GameObject,
                // taking every other component on it too.
                m_instance = GetComponent<ObjectList>();
            }

            // Any ObjectList that is not the stored instance removes its entire GameObject, not
            // just itself. Managers placed beside a duplicate registry are destroyed with it.
            if (m_instance != this)
            {
                // Destroy takes effect at the end of the frame, so the rest of this object's Awake
                // and other components' Awake calls on it still run this frame.
                Destroy(gameObject);
            }
        }
        #endregion Life-Cycle

        #region Initializaion
        /// <summary>
        /// Initializes all components and references within the game.
        /// </summary>
        public void Initialize()
        {
            // Awake does not call this method. Every reference below stays null until something
            // else calls Initialize, so getters read earlier return null. The lists are appended
            // to rather than cleared, so a second call adds a second copy of every entry.
            m_mainManager = GetComponent<MainManager>();
            m_statsManager = GetComponent<StatsManager>();
            m_equipmentManager = GetComponent<EquipmentManager>();
            m_combatManager = GetComponent<CombatManager>();
            // The spawn manager must be assigned first. The spawn zones, free-for-all spawns, city
            // and main menu spawns, and CheckSpawn are all read from its children further down.
            m_spawnManager = transform.GetChild(0).GetComponent<SpawnManager>();
            m_worldMapManager = GetComponent<WorldMapManager>();
            m_saveManager = GetComponent<SaveManager>();
            m_tutorialManager = GetComponent<TutorialManager>();
            m_achievementsManager = GetComponent<AchievementsManager>();
            // The reward manager sits on the eleventh child of the root's first child, not on this
            // object. A scene with fewer children there throws here.
            m_rewardManager = transform.root.GetChild(0).GetChild(10).GetComponent<RewardManager>();
            m_translationManager = GetComponent<TranslationManager>();
            m_wavesMobPooler = GetComponent<WavesMobPooler>();
            //Shop
            m_shopEquipmentPos.Add(transform.root.GetChild(0).GetChild(3).GetChild(0));
            m_shopEquipmentPos.Add(transform.root.GetChild(0).GetChild(3).GetChild(1));
            m_shopEquipmentPos.Add(transform.root.GetChild(0).GetChild(3).GetChild(2));
            m_shopEquipmentPos.Add(transform.root.GetChild(0).GetChild(3).GetChild(3));
            m_shopEquipmentPos.Add(transform.root.GetChild(0).GetChild(3).GetChild(4));

            //Assigning every parents
            m_allGameEquipmentParent = transform.root.GetChild(0).GetChild(1);
            m_mobParent = transform.root.GetChild(1).GetChild(0);
            m_playerParent = transform.root.GetChild(1).GetChild(1);
            m_projectileParent = transform.root.GetChild(1).GetChild(2);
            m_specialAttacksParent = transform.root.GetChild(1).GetChild(3);
            m_groundSpikesParent = transform.root.GetChild(1).GetChild(4);

            //Help button original pos           
            m_helpButtonOriginalPos = transform.root.GetChild(2).GetChild(18).position;

            //Assigning every spawn zones
            m_playersSpawnZone = m_spawnManager.transform.GetChild(1).GetComponent<Collider>();
            m_wave1SpawnZone = m_spawnManager.transform.GetChild(2).GetComponent<Collider>();
            m_wave2SpawnZone = m_spawnManager.transform.GetChild(3).GetComponent<Collider>();
            m_lastWaveSpawnZone = m_spawnManager.transform.GetChild(4).GetComponent<Collider>();
            // The second arena's zones follow the same player, wave 1, wave 2, last wave order as
            // the first arena's zones, shifted by 7.
            m_arena2PlayersSpawnZone = m_spawnManager.transform.GetChild(8).GetComponent<Collider>();
            m_arena2Wave1SpawnZone = m_spawnManager.transform.GetChild(9).GetComponent<Collider>();
            m_arena2Wave2SpawnZone = m_spawnManager.transform.GetChild(10).GetComponent<Collider>();
            m_arena2LastWaveSpawnZone = m_spawnManager.transform.GetChild(11).GetComponent<Collider>();

            //Getting free for all spawns
            m_freeForAllSpawns = m_spawnManager.transform.GetChild(5).GetComponentsInChildren<Transform>();
            m_citySpawn = m_spawnManager.transform.GetChild(6);
            m_mainMenuSpawn = m_spawnManager.transform.GetChild(7);

            //Joystick original pos
            m_joystickOriginalPos = transform.root.GetChild(2).GetChild(13).position;

            //Arenas and cities
            m_arenas.Add(transform.root.GetChild(5).GetChild(0).gameObject);
            m_arenas.Add(transform.root.GetChild(5).GetChild(1).gameObject);
            m_arenas.Add(transform.root.GetChild(5).GetChild(2).gameObject);
            m_cities.Add(transform.root.GetChild(6).GetChild(0).gameObject);
            m_cities.Add(transform.root.GetChild(6).GetChild(1).gameObject);
            m_cities.Add(transform.root.GetChild(6).GetChild(2).gameObject);
            // The city stuff object is the fourth child of the cities root. The blacksmith NPC and
            // the anvil audio source further down are both read from beneath it.
            m_cityStuff = transform.root.GetChild(6).GetChild(3).gameObject;
            // This is the same path later used for the anvil audio source, so the NPCManager and
            // that AudioSource must sit on the same object.
            m_blacksmithReference = transform.root.GetChild(6).GetChild(3).GetChild(1).GetChild(1).GetComponent<NPCManager>();

            //Assigning physic objects
            m_boomerang = m_specialAttacksParent.GetChild(0).gameObject;
            m_darts = m_specialAttacksParent.GetChild(1).gameObject;
            m_energySlash = m_specialAttacksParent.GetChild(2).gameObject;
            m_hook = m_specialAttacksParent.GetChild(3).gameObject;
            m_groundSmash = m_specialAttacksParent.GetChild(4).gameObject;
            m_groundSpike = m_specialAttacksParent.GetChild(5).gameObject;
            // Rapid attacks lives under the player parent's second child, not under the special
            // attacks parent like the other attack objects.
            m_rapidAttacks = m_playerParent.GetChild(1).GetChild(14).gameObject;
            m_plasmaOrb = m_specialAttacksParent.GetChild(6).gameObject;
            m_plague = m_specialAttacksParent.GetChild(7).gameObject;
            // The player is the first child of the player parent. Everything read from m_player
            // below depends on this assignment running first.
            m_player = m_playerParent.GetChild(0).gameObject;

            //Player stuff
            m_playersInScene.Add(m_player);
            // Player children 4 to 8 are stored as the player's parts. Feet particle events sit on
            // child 3, which is not part of this list.
            m_playersParts.Add(m_player.transform.GetChild(4).gameObject);
            m_playersParts.Add(m_player.transform.GetChild(5).gameObject);
            m_playersParts.Add(m_player.transform.GetChild(6).gameObject);
            m_playersParts.Add(m_player.transform.GetChild(7).gameObject);
            m_playersParts.Add(m_player.transform.GetChild(8).gameObject);
            // The character is taken from the player found above. Assigning Player later through
            // its setter does not refresh this field, PlayersParts, FeetParticleEvents or
            // WeaponsParticleEvents.
            m_character = m_player.GetComponent<Character.Character>();

            //Components
            m_trainingMenu = GetComponent<TrainingMenu>();

            m_shopManager = GetComponent<ShopManager>();
            m_worldMapMenu = GetComponent<WorldMapMenu>();
            m_alchimistMenu = GetComponent<AlchimistMenu>();
            m_customizationManager = GetComponent<CustomizationManager>();
            
            // CheckSpawn sits on the spawn manager's first child, the child the spawn zones skip.
            m_checkSpawn = m_spawnManager.transform.GetChild(0).GetComponent<CheckSpawn>();
            m_feetParticleEvents = m_player.transform.GetChild(3).GetComponent<FeetParticleEvents>();
            m_weaponsParticleEvents = m_player.GetComponent<WeaponsParticleEvents>();
            m_texturePainter = transform.root.GetChild(4).GetChild(2).GetComponent<TexturePainter>();
            // The boss and player introduction objects share children 6 and 7 of the main manager
            // with the introduction cameras read below. Each of those objects must carry both an
            // IntroductionCamera and a Camera.
            m_bossIntroduction = m_mainManager.transform.GetChild(6).GetComponent<IntroductionCamera>();
            m_playerIntroduction = m_mainManager.transform.GetChild(7).GetComponent<IntroductionCamera>();
            // The joystick component and its RectTransform are read from the same main canvas
            // child, number 13, which is also where the joystick's original position comes from.
            m_joystick = transform.root.GetChild(2).GetChild(13).GetComponent<DigitalRubyShared.FingersJoystickScript>();
            m_joystickUITransform = transform.root.GetChild(2).GetChild(13).GetComponent<RectTransform>();

            //Cameras
            m_shopCamera = m_mainManager.transform.GetChild(2).GetComponent<Camera>();
            m_townCamera = m_mainManager.transform.GetChild(4).GetComponent<Camera>();
            m_mainMenuCamera = m_mainManager.transform.GetChild(5).GetComponent<Camera>();
            m_bossIntroductionCamera = m_mainManager.transform.GetChild(6).GetComponent<Camera>();
            m_playerIntroductionCamera = m_mainManager.transform.GetChild(7).GetComponent<Camera>();
            m_combatCamera = m_mainManager.transform.GetChild(8).GetComponent<Camera>();
            // The character customization camera lives under root child 7, outside the main
            // manager.
            m_characterCustomizationCamera = transform.root.GetChild(7).GetChild(2).GetComponent<Camera>();        
            // This is a fixed value, not read from the scene: x 0, height 7.35 and 19 units back
            // on z. Moving a camera in the scene does not change StartingCameraPos.
            m_startingCameraPos = new Vector3(0, 7.35f, -19f);

            //Canvases
            m_mainCanvas = transform.root.GetChild(2).GetComponent<Canvas>();
            m_shopCanvas = transform.root.GetChild(3).GetComponent<Canvas>();
            m_characterCustomizationCanvas = transform.root.GetChild(4).GetComponent<Canvas>();

            //Sliders
            m_redColorSlider = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Slider>();
            m_greenColorSlider = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<Slider>();
            m_blueColorSlider = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(0).GetChild(2).GetComponent<Slider>();
            m_brushSizeSlider = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(6).GetComponent<Slider>();
            m_playerHealthSlider = m_mainCanvas.transform.GetChild(0).GetComponent<Slider>();
            m_playerStaminaSlider = m_mainCanvas.transform.GetChild(1).GetComponent<Slider>();
            // Main canvas child 20 is the experience bar. Its child 2 is read later as the exp bar
            // info text.
            m_expSlider = m_mainCanvas.transform.GetChild(20).GetComponent<Slider>();

            //Images
           
            m_totalGoldImage = m_mainCanvas.transform.GetChild(2).GetComponent<Image>();
            m_healthIcon = m_mainCanvas.transform.GetChild(3).GetComponent<Image>();
            m_staminaIcon = m_mainCanvas.transform.GetChild(4).GetComponent<Image>();
            m_stabStack1 = m_mainCanvas.transform.GetChild(5).GetComponent<Image>();
            m_stabStack2 = m_mainCanvas.transform.GetChild(6).GetComponent<Image>();
            m_stabStack3 = m_mainCanvas.transform.GetChild(7).GetComponent<Image>();
            // Main canvas children 22 to 36 are menu panels. Child 31 is skipped here and read
            // later as the credits panel.
            m_combatOverMenuImage = m_mainCanvas.transform.GetChild(22).GetComponent<Image>();
            m_trainingMenuImage = m_mainCanvas.transform.GetChild(23).GetComponent<Image>();
            m_worldMapMenuImage = m_mainCanvas.transform.GetChild(24).GetComponent<Image>();
            m_alchimistMenuImage = m_mainCanvas.transform.GetChild(25).GetComponent<Image>();
            m_battleMenuImage = m_mainCanvas.transform.GetChild(26).GetComponent<Image>();
            m_mainMenuImage = m_mainCanvas.transform.GetChild(27).GetComponent<Image>();
            m_rewardVideoMenuImage = m_mainCanvas.transform.GetChild(28).GetComponent<Image>();
            m_rewardInfoMenu = m_mainCanvas.transform.GetChild(29).GetComponent<Image>();
            m_blacksmithChallengePanel = m_mainCanvas.transform.GetChild(30).GetComponent<Image>();
            m_tutorialPanel = m_mainCanvas.transform.GetChild(32).GetComponent<Image>();
            m_optionsMenuImage = m_mainCanvas.transform.GetChild(33).GetComponent<Image>();
            m_achievementPanel = m_mainCanvas.transform.GetChild(34).GetComponent<Image>();
            m_logoScreen = m_mainCanvas.transform.GetChild(35).GetComponent<Image>();
            m_achievementPopup = m_mainCanvas.transform.GetChild(36).GetComponent<Image>();
            // Training menu children 21, 22 and 23 hold the hero stats, talents and clear stats
            // panels. The training texts further down reach the same objects through the training
            // menu by these same indices.
            m_heroStatsInfoImage = m_trainingMenuImage.transform.GetChild(21).GetComponent<Image>();
            m_heroTalentsPanel = m_trainingMenuImage.transform.GetChild(22).GetComponent<Image>();
            m_worldMapOptionsMenuImage = m_worldMapMenuImage.transform.GetChild(6).GetComponent<Image>();
            m_selectedCategoryItemInfoImage = m_shopCanvas.transform.GetChild(8).GetComponent<Image>();
           
            // Combat over menu children used here and below: 0 welcome banner, 1 win/lose text, 2
            // gold gained text, 4 and 5 gold images, 6 stars background, 7 victory, 8 defeat, 9
            // death icon, 10 exp text and 11 challenge win popup.
            m_goldGainImage = m_combatOverMenuImage.transform.GetChild(4).GetComponent<Image>();
            m_goldAmountImage = m_combatOverMenuImage.transform.GetChild(5).GetComponent<Image>();
            m_skinColorsNameMenu = m_characterCustomizationCanvas.transform.GetChild(1).GetComponent<Image>();
            m_paintingMenu = m_characterCustomizationCanvas.transform.GetChild(2).GetComponent<Image>();
            m_clearPaintingConfirmation = m_characterCustomizationCanvas.transform.GetChild(11).GetComponent<Image>();
            m_emptySelectionWarningMenu = m_characterCustomizationCanvas.transform.GetChild(9).GetComponent<Image>();
            m_upgradeItemInfoImage = m_shopCanvas.transform.GetChild(10).GetComponent<Image>();
            m_upgradeResultImage = m_shopCanvas.transform.GetChild(11).GetComponent<Image>();
            m_closedChestImage = m_rewardInfoMenu.transform.GetChild(1).GetComponent<Image>();
            m_openedChestImage = m_rewardInfoMenu.transform.GetChild(2).GetComponent<Image>();
            m_goldRewardAdImage = m_rewardInfoMenu.transform.GetChild(4).GetComponent<Image>();
            m_newGameConfirmationPanel = m_mainMenuImage.transform.GetChild(9).GetComponent<Image>();
            m_welcomeBanner = m_combatOverMenuImage.transform.GetChild(0).GetComponent<Image>();
            m_victoryBanner = m_combatOverMenuImage.transform.GetChild(7).GetComponent<Image>();
            m_defeatBanner = m_combatOverMenuImage.transform.GetChild(8).GetComponent<Image>();
            m_starsBackground = m_combatOverMenuImage.transform.GetChild(6).GetComponent<Image>();
            // The stars are read from the stars background assigned just above, so that line must
            // stay first.
            m_firstStar = m_starsBackground.transform.GetChild(0).GetComponent<Image>();
            m_middleStar = m_starsBackground.transform.GetChild(1).GetComponent<Image>();
            m_lastStar = m_starsBackground.transform.GetChild(2).GetComponent<Image>();
            m_deathIcon = m_combatOverMenuImage.transform.GetChild(9).GetComponent<Image>();
            // The result colour image is nested under the first child of the painting menu, the
            // same child that holds the RGB sliders.
            m_resultColorImage = m_paintingMenu.transform.GetChild(0).GetChild(3).GetComponent<Image>();
            // The clear stats gold cost image below is read through this panel, so this assignment
            // has to come first.
            m_clearStatsConfirmationPanel = m_trainingMenuImage.transform.GetChild(23).GetComponent<Image>();
            m_blacksmithChallengeWinPopup = m_combatOverMenuImage.transform.GetChild(11).GetComponent<Image>();
            m_clearStatsGoldCostImage = m_clearStatsConfirmationPanel.transform.GetChild(4).GetComponent<Image>();
            // These two stab images live inside main canvas children 16 and 17 at different
            // depths. Child 16 also holds the block and attack buttons read later.
            m_stabGladiatorImage = m_mainCanvas.transform.GetChild(16).GetChild(2).GetComponent<Image>();
            m_stabSpartanImage = m_mainCanvas.transform.GetChild(17).GetChild(1).GetComponent<Image>();            

            //Input fields
            m_nameInput = m_characterCustomizationCanvas.transform.GetChild(0).GetComponent<InputField>();

            //Texts
            m_winLoseText = m_combatOverMenuImage.transform.GetChild(1).GetComponent<Text>();
            m_goldGainedText = m_combatOverMenuImage.transform.GetChild(2).GetComponent<Text>();
            m_normalFightText = m_battleMenuImage.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_freeForAllFightText = m_battleMenuImage.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_championFightText = m_battleMenuImage.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_itemNameText = m_selectedCategoryItemInfoImage.transform.GetChild(0).GetComponent<Text>();
            m_itemStatsText = m_selectedCategoryItemInfoImage.transform.GetChild(1).GetComponent<Text>();           
            // The gold amount list gets one entry here and one after the alchemist text. Index 0
            // is the main canvas text and index 1 is the alchemist menu text.
            m_playerGoldAmountText.Add(m_mainCanvas.transform.GetChild(8).GetComponent<Text>()); //Main menu text
            m_playerHealthPercentageText = m_mainCanvas.transform.GetChild(9).GetComponent<Text>();
            m_playerStaminaPercentageText = m_mainCanvas.transform.GetChild(10).GetComponent<Text>();
            m_fightTimerCountdownText = m_mainCanvas.transform.GetChild(11).GetComponent<Text>();            
            m_stabStacksCounterText = m_mainCanvas.transform.GetChild(12).GetComponent<Text>();             
            m_playerGoldAmountText.Add(m_alchimistMenuImage.transform.GetChild(1).GetComponent<Text>()); //Alchimist menu text
            // The four stat texts are the first children of training menu children 9 to 12. Their
            // order follows those indices.
            m_playerStatsText.Add(m_trainingMenuImage.transform.GetChild(9).GetChild(0).GetComponent<Text>());
            m_playerStatsText.Add(m_trainingMenuImage.transform.GetChild(10).GetChild(0).GetComponent<Text>());
            m_playerStatsText.Add(m_trainingMenuImage.transform.GetChild(11).GetChild(0).GetComponent<Text>());
            m_playerStatsText.Add(m_trainingMenuImage.transform.GetChild(12).GetChild(0).GetComponent<Text>());                  
            m_currentLocationText = m_worldMapMenuImage.transform.GetChild(1).GetComponent<Text>();
            m_cityNameText = m_worldMapOptionsMenuImage.transform.GetChild(2).GetComponent<Text>();
            m_cityDescText = m_worldMapOptionsMenuImage.transform.GetChild(3).GetComponent<Text>();
            m_weirdGuyText = m_rewardVideoMenuImage.transform.GetChild(0).GetComponent<Text>();
            m_rewardText = m_rewardInfoMenu.transform.GetChild(3).GetComponent<Text>();
            m_upgradeInfoText = m_upgradeItemInfoImage.transform.GetChild(0).GetComponent<Text>();          
            // Hero stats children 1 to 4 are the values without equipment and 5 to 8 the values
            // with equipment, each in HP, stamina, DPS, APS order.
            m_hpWoutText = m_heroStatsInfoImage.transform.GetChild(1).GetComponent<Text>();
            m_stamWoutText = m_heroStatsInfoImage.transform.GetChild(2).GetComponent<Text>();
            m_dpsWoutText = m_heroStatsInfoImage.transform.GetChild(3).GetComponent<Text>();
            m_apsWoutText = m_heroStatsInfoImage.transform.GetChild(4).GetComponent<Text>();
            m_hpWText = m_heroStatsInfoImage.transform.GetChild(5).GetComponent<Text>();
            m_stamWText = m_heroStatsInfoImage.transform.GetChild(6).GetComponent<Text>();
            m_dpsWText = m_heroStatsInfoImage.transform.GetChild(7).GetComponent<Text>();
            m_apsWText = m_heroStatsInfoImage.transform.GetChild(8).GetComponent<Text>();         
            m_rewardAdButtonText = m_rewardInfoMenu.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            m_tournamentFightText = m_battleMenuImage.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_blacksmithChallengeTimerText = m_blacksmithChallengePanel.transform.GetChild(0).GetComponent<Text>();
            m_blacksmithChallengeKillAmountText = m_blacksmithChallengePanel.transform.GetChild(1).GetComponent<Text>();
            m_expGainedText = m_combatOverMenuImage.transform.GetChild(10).GetComponent<Text>();
            // Talent children 2 to 12 each hold a button with its label as child 0. The same
            // indices are used for the talent buttons further down, so a label and its button
            // always share an index.
            m_talentPointsAvailableText = m_heroTalentsPanel.transform.GetChild(14).GetComponent<Text>();
            m_criticalChanceText = m_heroTalentsPanel.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_dodgeChanceText = m_heroTalentsPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_armorBonusDamageText = m_heroTalentsPanel.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_stabBonusText = m_heroTalentsPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            m_slashBonusText = m_heroTalentsPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>();
            m_thornDamageText = m_heroTalentsPanel.transform.GetChild(7).GetChild(0).GetComponent<Text>();
            m_lifeStealText = m_heroTalentsPanel.transform.GetChild(8).GetChild(0).GetComponent<Text>();
            m_halfLifeBonusDamageText = m_heroTalentsPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>();
            m_stabUpgradeText = m_heroTalentsPanel.transform.GetChild(10).GetChild(0).GetComponent<Text>();
            m_slashThrowUpgradeText = m_heroTalentsPanel.transform.GetChild(11).GetChild(0).GetComponent<Text>();
            m_specialUpgradeText = m_heroTalentsPanel.transform.GetChild(12).GetChild(0).GetComponent<Text>();
            m_tutorialText = m_tutorialPanel.transform.GetChild(0).GetComponent<Text>();
            m_achievementUnlockedNameText = m_achievementPopup.transform.GetChild(0).GetComponent<Text>();
          
            // Training menu children 5 to 8 are stored in order as the stat point texts.
            m_statPointsLeftText.Add(m_trainingMenuImage.transform.GetChild(5).GetComponent<Text>());
            m_statPointsLeftText.Add(m_trainingMenuImage.transform.GetChild(6).GetComponent<Text>());
            m_statPointsLeftText.Add(m_trainingMenuImage.transform.GetChild(7).GetComponent<Text>());
            m_statPointsLeftText.Add(m_trainingMenuImage.transform.GetChild(8).GetComponent<Text>());

            // The achievement list holds eight rows, children 0 to 7 of achievement panel child 1.
            // In each row, child 1 is the name and child 2 is the description, so index i in both
            // lists refers to the same row.
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(2).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(3).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(4).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(5).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(6).GetChild(1).GetComponent<Text>());
            m_achievementNamesText.Add(m_achievementPanel.transform.GetChild(1).GetChild(7).GetChild(1).GetComponent<Text>());

            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(1).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(2).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(3).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(4).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(5).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(6).GetChild(2).GetComponent<Text>());
            m_achievementDescriptionsText.Add(m_achievementPanel.transform.GetChild(1).GetChild(7).GetChild(2).GetComponent<Text>());

            m_buyButtonText = m_selectedCategoryItemInfoImage.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_championFightNameText = m_battleMenuImage.transform.GetChild(4).GetChild(1).GetComponent<Text>();
            m_nameLevelText = m_mainMenuImage.transform.GetChild(8).GetComponent<Text>();
            m_expBarInfoText = m_mainCanvas.transform.GetChild(20).GetChild(2).GetComponent<Text>();
            m_levelText = m_mainCanvas.transform.GetChild(21).GetComponent<Text>();
            m_challengeWinText = m_blacksmithChallengeWinPopup.transform.GetChild(0).GetComponent<Text>();
            m_upgradeResultText = m_upgradeResultImage.transform.GetChild(0).GetComponent<Text>();
            m_clearStatsText = m_clearStatsConfirmationPanel.transform.GetChild(0).GetComponent<Text>();

            //Banners
            m_arenaBannerText = m_battleMenuImage.transform.GetChild(6).GetChild(0).GetComponent<Text>();
            m_alchemistBannerText = m_alchimistMenuImage.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            m_lootboxBannerText = m_rewardInfoMenu.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            // Banner texts are the first child of their banner image. The defeat, victory and
            // welcome banner images above are read from the same combat over children 8, 7 and 0.
            m_defeatBannerText = m_combatOverMenuImage.transform.GetChild(8).GetChild(0).GetComponent<Text>();
            m_optionsBannerText = m_optionsMenuImage.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            // Options menu children 1 to 4 are buttons with their label as child 0. Children 9 to
            // 16 are plain texts, and children 17 and 18 are the forfeit and quit confirmation
            // groups.
            m_mainMenuOptionsText = m_optionsMenuImage.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_quitGameOptionsText = m_optionsMenuImage.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_achievementsButtonText = m_optionsMenuImage.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_closeOptionsText = m_optionsMenuImage.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_soundOptionsText = m_optionsMenuImage.transform.GetChild(9).GetComponent<Text>();
            m_musicOptionsText = m_optionsMenuImage.transform.GetChild(10).GetComponent<Text>();
            m_languagesOptionsText = m_optionsMenuImage.transform.GetChild(13).GetComponent<Text>();
            m_topViewText = m_optionsMenuImage.transform.GetChild(14).GetComponent<Text>();
            m_closerViewText = m_optionsMenuImage.transform.GetChild(15).GetComponent<Text>();
            m_autoTargetText = m_optionsMenuImage.transform.GetChild(16).GetComponent<Text>();

            //Forfeit confirmation
            m_forfeitText = m_optionsMenuImage.transform.GetChild(17).GetChild(0).GetComponent<Text>();
            m_returnConfirmationYesText = m_optionsMenuImage.transform.GetChild(17).GetChild(1).GetChild(0).GetComponent<Text>();
            m_returnConfirmationNoText = m_optionsMenuImage.transform.GetChild(17).GetChild(2).GetChild(0).GetComponent<Text>();

            //Quit confirmation
            m_exitConfirmationText = m_optionsMenuImage.transform.GetChild(18).GetChild(0).GetComponent<Text>();
            m_exitConfirmationYesText = m_optionsMenuImage.transform.GetChild(18).GetChild(1).GetChild(0).GetComponent<Text>();
            m_exitConfirmationNoText = m_optionsMenuImage.transform.GetChild(18).GetChild(2).GetChild(0).GetComponent<Text>();
            m_trainingBannerText = m_trainingMenuImage.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            m_victoryBannerText = m_combatOverMenuImage.transform.GetChild(7).GetChild(0).GetComponent<Text>();
            m_welcomeBannerText = m_combatOverMenuImage.transform.GetChild(0).GetChild(0).GetComponent<Text>();

            //Customization texts
            m_saveCustoText = m_characterCustomizationCanvas.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_clearCustoText = m_characterCustomizationCanvas.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_undoCustoText = m_characterCustomizationCanvas.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            m_doneCustoText = m_characterCustomizationCanvas.transform.GetChild(6).GetChild(0).GetComponent<Text>();
            m_skinColorsTitleText = m_characterCustomizationCanvas.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_brushSizeText = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(1).GetComponent<Text>();
            m_brushTypesText = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(4).GetComponent<Text>();
            m_brushColorText = m_characterCustomizationCanvas.transform.GetChild(2).GetChild(5).GetComponent<Text>();
            m_heroNameTitleText = m_characterCustomizationCanvas.transform.GetChild(10).GetComponent<Text>();
            m_emptySelectionCustoText = m_characterCustomizationCanvas.transform.GetChild(9).GetChild(0).GetComponent<Text>();
            m_empySelectionCloseText = m_characterCustomizationCanvas.transform.GetChild(9).GetChild(1).GetChild(0).GetComponent<Text>();
            m_clearConfirmationText = m_characterCustomizationCanvas.transform.GetChild(11).GetChild(0).GetComponent<Text>();
            m_clearConfirmationYesText = m_characterCustomizationCanvas.transform.GetChild(11).GetChild(1).GetChild(0).GetComponent<Text>();
            m_clearConfirmationNoText = m_characterCustomizationCanvas.transform.GetChild(11).GetChild(2).GetChild(0).GetComponent<Text>();

            //Shop texts
            m_selectArmorText = m_shopCanvas.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            m_selectHelmetText = m_shopCanvas.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_selectShieldText = m_shopCanvas.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_selectWeaponText = m_shopCanvas.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            // Shop canvas child 8 is the selected item info panel assigned earlier as
            // m_selectedCategoryItemInfoImage. Its children 3 to 5 are the same objects as the
            // equip, unequip and upgrade buttons read later.
            m_equipButtonText = m_shopCanvas.transform.GetChild(8).GetChild(3).GetChild(0).GetComponent<Text>();
            m_unEquipButtonText = m_shopCanvas.transform.GetChild(8).GetChild(4).GetChild(0).GetComponent<Text>();
            m_qualityButtonText = m_shopCanvas.transform.GetChild(8).GetChild(5).GetChild(0).GetComponent<Text>();
            m_returnShopButtonText = m_shopCanvas.transform.GetChild(9).GetChild(0).GetComponent<Text>();
            m_tryUpgradeButtonText = m_shopCanvas.transform.GetChild(10).GetChild(1).GetChild(0).GetComponent<Text>();
            m_cancelUpgradeButtonText = m_shopCanvas.transform.GetChild(10).GetChild(2).GetChild(0).GetComponent<Text>();
            m_closeUpgradeInfoPanelText = m_shopCanvas.transform.GetChild(11).GetChild(1).GetChild(0).GetComponent<Text>();

            //Main menu texts
            m_playButtonText = m_mainMenuImage.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_newGameButtonText = m_mainMenuImage.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_creditsButtonText = m_mainMenuImage.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_settingsButtonText = m_mainMenuImage.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_exitButtonText = m_mainMenuImage.transform.GetChild(5).GetChild(0).GetComponent<Text>();

            //Achievement panel
            m_achievementPanelTitleText = m_achievementPanel.transform.GetChild(0).GetComponent<Text>();
            m_lockedText = m_achievementPanel.transform.GetChild(4).GetComponent<Text>();
            m_unlockedText = m_achievementPanel.transform.GetChild(5).GetComponent<Text>();
            m_closeAchievementPanelText = m_achievementPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>();

            //Credits
            m_creditsTitleText = m_mainCanvas.transform.GetChild(31).GetChild(0).GetComponent<Text>();
            m_creditsText = m_mainCanvas.transform.GetChild(31).GetChild(1).GetComponent<Text>();
            m_closeCreditsText = m_mainCanvas.transform.GetChild(31).GetChild(2).GetChild(0).GetComponent<Text>();

            m_tutorialYesText = m_tutorialPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_tutorialNoText = m_tutorialPanel.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_tutorialCloseText = m_tutorialPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_tutorialPreviousText = m_tutorialPanel.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_tutorialNextText = m_tutorialPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            m_rewardVideoWatchText = m_rewardVideoMenuImage.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_rewardVideoNoText = m_rewardVideoMenuImage.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_rewardVideoCloseText = m_rewardVideoMenuImage.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_battleMenuTitleText = m_battleMenuImage.transform.GetChild(0).GetComponent<Text>();
            m_battleMenuCloseText = m_battleMenuImage.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            m_healthPotionsText = m_alchimistMenuImage.transform.GetChild(10).GetComponent<Text>();
            m_staminaPotionsText = m_alchimistMenuImage.transform.GetChild(11).GetComponent<Text>();
            m_closeAlchemistText = m_alchimistMenuImage.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_worldMapText = m_worldMapMenuImage.transform.GetChild(0).GetComponent<Text>();
            m_gladiatorPeakText = m_worldMapMenuImage.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_imperialCityText = m_worldMapMenuImage.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            m_royalCapitalText = m_worldMapMenuImage.transform.GetChild(4).GetChild(0).GetComponent<Text>();
            m_worldMapCloseText = m_worldMapMenuImage.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            // World map child 6 is also the options menu image assigned earlier. Its first child
            // is the travel button, read later as m_travelButton.
            m_travelText = m_worldMapMenuImage.transform.GetChild(6).GetChild(0).GetChild(0).GetComponent<Text>();
            m_closeTravelText = m_worldMapMenuImage.transform.GetChild(6).GetChild(1).GetChild(0).GetComponent<Text>();
            m_trainingVitalityText = m_trainingMenuImage.transform.GetChild(1).GetComponent<Text>();
            m_trainingEnduranceText = m_trainingMenuImage.transform.GetChild(2).GetComponent<Text>();
            m_trainingStrengthText = m_trainingMenuImage.transform.GetChild(3).GetComponent<Text>();
            m_trainingAgilityText = m_trainingMenuImage.transform.GetChild(4).GetComponent<Text>();
            m_trainingStatsButtonText = m_trainingMenuImage.transform.GetChild(17).GetChild(0).GetComponent<Text>();
            m_closeTrainingText = m_trainingMenuImage.transform.GetChild(18).GetChild(0).GetComponent<Text>();
            m_trainingTalentsText = m_trainingMenuImage.transform.GetChild(19).GetChild(0).GetComponent<Text>();
            // Training child 21 is the same object as m_heroStatsInfoImage, read here by index
            // instead of through that field. Children 9 to 15 come after the eight stat values
            // that use 1 to 8.
            m_trainingHeroStatsTitleText = m_trainingMenuImage.transform.GetChild(21).GetChild(0).GetComponent<Text>();
            m_trainingWithoutEquipmentText = m_trainingMenuImage.transform.GetChild(21).GetChild(9).GetComponent<Text>();
            m_trainingWithEquipmentText = m_trainingMenuImage.transform.GetChild(21).GetChild(10).GetComponent<Text>();
            m_trainingTotalHealthText = m_trainingMenuImage.transform.GetChild(21).GetChild(11).GetComponent<Text>();
            m_trainingTotalStaminaText = m_trainingMenuImage.transform.GetChild(21).GetChild(12).GetComponent<Text>();
            m_trainingDPSText = m_trainingMenuImage.transform.GetChild(21).GetChild(13).GetComponent<Text>();
            m_trainingAPSText = m_trainingMenuImage.transform.GetChild(21).GetChild(14).GetComponent<Text>();
            m_trainingHeroStatsCloseText = m_trainingMenuImage.transform.GetChild(21).GetChild(15).GetChild(0).GetComponent<Text>();      
            // Training child 22 is the talents panel. Child 13 is the reset button and child 15
            // the reset confirmation, outside the range 2 to 12 used by the talent rows.
            m_trainingTalentsTitleText = m_trainingMenuImage.transform.GetChild(22).GetChild(0).GetComponent<Text>();
            m_trainingTalentsCloseButtonText = m_trainingMenuImage.transform.GetChild(22).GetChild(1).GetChild(0).GetComponent<Text>();
            m_trainingResetTalentsButtonText = m_trainingMenuImage.transform.GetChild(22).GetChild(13).GetChild(0).GetComponent<Text>();
            m_trainingResetTalentsConfirmationText = m_trainingMenuImage.transform.GetChild(22).GetChild(15).GetChild(0).GetComponent<Text>();
            m_trainingResetTalentsYesText = m_trainingMenuImage.transform.GetChild(22).GetChild(15).GetChild(1).GetChild(0).GetComponent<Text>();
            m_trainingResetTalentsNoText = m_trainingMenuImage.transform.GetChild(22).GetChild(15).GetChild(2).GetChild(0).GetComponent<Text>();
            // Training child 23 is the clear stats panel. Its children 1 to 3 hold the same
            // buttons stored later as ClearStatsClose, Yes and No.
            m_trainingClearStatsCloseText = m_trainingMenuImage.transform.GetChild(23).GetChild(1).GetChild(0).GetComponent<Text>();
            m_trainingClearStatsYesText = m_trainingMenuImage.transform.GetChild(23).GetChild(2).GetChild(0).GetComponent<Text>();
            m_trainingClearStatsNoText = m_trainingMenuImage.transform.GetChild(23).GetChild(3).GetChild(0).GetComponent<Text>();
            m_newGameConfirmationText = m_newGameConfirmationPanel.transform.GetChild(0).GetComponent<Text>();
            m_newGameConfirmationYesText = m_newGameConfirmationPanel.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            m_newGameConfirmationNoText = m_newGameConfirmationPanel.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            m_normalCombatText = m_battleMenuImage.transform.GetChild(1).GetChild(1).GetComponent<Text>();
            m_freeForAllCombatText = m_battleMenuImage.transform.GetChild(2).GetChild(1).GetComponent<Text>();
            m_challengeChampionText = m_battleMenuImage.transform.GetChild(4).GetChild(1).GetComponent<Text>();
            m_achievementUnlockedTitleText = m_achievementPopup.transform.GetChild(2).GetComponent<Text>();
            // Main canvas children 14 and 15 are the potion buttons. Child 0 of each is the
            // quantity text and child 1 the cooldown text.
            m_healthPotionQuantityText = m_mainCanvas.transform.GetChild(14).GetChild(0).GetComponent<Text>();
            m_healthPotionCooldownText = m_mainCanvas.transform.GetChild(14).GetChild(1).GetComponent<Text>();
            m_staminaPotionQuantityText = m_mainCanvas.transform.GetChild(15).GetChild(0).GetComponent<Text>();
            m_staminaPotionCooldownText = m_mainCanvas.transform.GetChild(15).GetChild(1).GetComponent<Text>();
           
            //Buttons
            m_tournamentFightButton = m_battleMenuImage.transform.GetChild(3).GetComponent<Button>();
            m_championFightButton = m_battleMenuImage.transform.GetChild(4).GetComponent<Button>();
            m_returnMainMenuButton = m_optionsMenuImage.transform.GetChild(1).GetComponent<Button>();
            m_quitButton = m_optionsMenuImage.transform.GetChild(2).GetComponent<Button>();
            m_newGameButton = m_mainMenuImage.transform.GetChild(2).GetComponent<Button>();
            m_trainVitalityButton = m_trainingMenuImage.transform.GetChild(13).GetComponent<Button>();
            m_trainEnduranceButton = m_trainingMenuImage.transform.GetChild(14).GetComponent<Button>();
            m_trainStrengthButton = m_trainingMenuImage.transform.GetChild(15).GetComponent<Button>();
            m_trainAgilityButton = m_trainingMenuImage.transform.GetChild(16).GetComponent<Button>();
            m_travelButton = m_worldMapOptionsMenuImage.transform.GetChild(0).GetComponent<Button>();
            m_returnShopButton = m_shopCanvas.transform.GetChild(9).GetComponent<Button>();
            m_previousChoiceButton = m_shopCanvas.transform.GetChild(4).GetComponent<Button>();
            m_nextChoiceButton = m_shopCanvas.transform.GetChild(5).GetComponent<Button>();
            m_previousChoiceSubTypeWeaponButton = m_shopCanvas.transform.GetChild(6).GetComponent<Button>();
            m_nextChoiceSubTypeWeaponButton = m_shopCanvas.transform.GetChild(7).GetComponent<Button>();
            m_buyButton = m_selectedCategoryItemInfoImage.transform.GetChild(2).GetComponent<Button>();
            m_equipButton = m_selectedCategoryItemInfoImage.transform.GetChild(3).GetComponent<Button>();
            m_unEquipButton = m_selectedCategoryItemInfoImage.transform.GetChild(4).GetComponent<Button>();
            m_upgradeButton = m_selectedCategoryItemInfoImage.transform.GetChild(5).GetComponent<Button>();
            m_tryUpgradeButton = m_upgradeItemInfoImage.transform.GetChild(1).GetComponent<Button>();
            // The four shop category buttons are the shop canvas's first four children. The select
            // armor, helmet, shield and weapon texts read earlier are their labels.
            m_shopCategoryButtons.Add(m_shopCanvas.transform.GetChild(0).GetComponent<Button>());
            m_shopCategoryButtons.Add(m_shopCanvas.transform.GetChild(1).GetComponent<Button>());
            m_shopCategoryButtons.Add(m_shopCanvas.transform.GetChild(2).GetComponent<Button>());
            m_shopCategoryButtons.Add(m_shopCanvas.transform.GetChild(3).GetComponent<Button>());
            m_buyHealthPotionsButton = m_alchimistMenuImage.transform.GetChild(2).GetComponent<Button>();
            m_buyStaminaPotionsButton = m_alchimistMenuImage.transform.GetChild(3).GetComponent<Button>();
            m_healthPotionButton = m_mainCanvas.transform.GetChild(14).GetComponent<Button>();
            m_staminaPotionButton = m_mainCanvas.transform.GetChild(15).GetComponent<Button>();
            // Main canvas child 16 holds block, attack 1, attack 2 and special in children 0 to 3,
            // plus the gladiator stab image at child 2 of that object.
            m_blockButton = m_mainCanvas.transform.GetChild(16).GetChild(0).GetComponent<Button>();
            m_attack1Button = m_mainCanvas.transform.GetChild(16).GetChild(1).GetComponent<Button>();
            m_attack2Button = m_mainCanvas.transform.GetChild(16).GetChild(2).GetComponent<Button>();
            m_specialAttackButton = m_mainCanvas.transform.GetChild(16).GetChild(3).GetComponent<Button>();
            m_helpButton = m_mainCanvas.transform.GetChild(18).GetComponent<Button>();
            m_optionsButton = m_mainCanvas.transform.GetChild(19).GetComponent<Button>();
            m_customizationButton = m_mainMenuImage.transform.GetChild(6).GetComponent<Button>();
            m_clearPaintButton = m_characterCustomizationCanvas.transform.GetChild(4).GetComponent<Button>();
            m_undoPaintButton = m_characterCustomizationCanvas.transform.GetChild(5).GetComponent<Button>();
            m_returnCustomizationButton = m_characterCustomizationCanvas.transform.GetChild(6).GetComponent<Button>();
            m_rewardAdButton = m_rewardInfoMenu.transform.GetChild(0).GetComponent<Button>();
            m_playButton = m_mainMenuImage.transform.GetChild(1).GetComponent<Button>();
            m_criticalChanceButton = m_heroTalentsPanel.transform.GetChild(2).GetComponent<Button>();
            m_dodgeChanceButton = m_heroTalentsPanel.transform.GetChild(3).GetComponent<Button>();
            m_armorBonusDamageButton = m_heroTalentsPanel.transform.GetChild(4).GetComponent<Button>();
            m_stabBonusButton = m_heroTalentsPanel.transform.GetChild(5).GetComponent<Button>();
            m_slashBonusButton = m_heroTalentsPanel.transform.GetChild(6).GetComponent<Button>();
            m_thornDamageButton = m_heroTalentsPanel.transform.GetChild(7).GetComponent<Button>();
            m_lifeStealButton = m_heroTalentsPanel.transform.GetChild(8).GetComponent<Button>();
            m_halfLifeBonusDamageButton = m_heroTalentsPanel.transform.GetChild(9).GetComponent<Button>();
            m_stabUpgradeButton = m_heroTalentsPanel.transform.GetChild(10).GetComponent<Button>();
            m_slashThrowUpgradeButton = m_heroTalentsPanel.transform.GetChild(11).GetComponent<Button>();
            m_specialUpgradeButton = m_heroTalentsPanel.transform.GetChild(12).GetComponent<Button>();
      
            // The tutorial buttons are stored in child order 1 to 5: yes, no, close, previous and
            // next, the same order as their label texts.
            m_tutorialPanelButtons.Add(m_tutorialPanel.transform.GetChild(1).GetComponent<Button>());
            m_tutorialPanelButtons.Add(m_tutorialPanel.transform.GetChild(2).GetComponent<Button>());
            m_tutorialPanelButtons.Add(m_tutorialPanel.transform.GetChild(3).GetComponent<Button>());
            m_tutorialPanelButtons.Add(m_tutorialPanel.transform.GetChild(4).GetComponent<Button>());
            m_tutorialPanelButtons.Add(m_tutorialPanel.transform.GetChild(5).GetComponent<Button>());
            m_previousAchievementPage = m_achievementPanel.transform.GetChild(2).GetComponent<Button>();
            m_nextAchievementPage = m_achievementPanel.transform.GetChild(3).GetComponent<Button>();
            m_clearStatsCloseButton = m_clearStatsConfirmationPanel.transform.GetChild(1).GetComponent<Button>();
            m_clearStatsYesButton = m_clearStatsConfirmationPanel.transform.GetChild(2).GetComponent<Button>();
            m_clearStatsNoButton = m_clearStatsConfirmationPanel.transform.GetChild(3).GetComponent<Button>();


            // One button is added per child, however many there are. With no children the list
            // stays empty, and a child without a Button adds a null entry.
            for (int i = 0; i < m_skinColorsNameMenu.transform.GetChild(1).transform.childCount; i++)
            {
                m_skinColorsButtons.Add(m_skinColorsNameMenu.transform.GetChild(1).GetChild(i).GetComponent<Button>());
            }

            //Toggles
            m_soundToggle = m_optionsMenuImage.transform.GetChild(5).GetComponent<Toggle>();
            m_musicToggle = m_optionsMenuImage.transform.GetChild(6).GetComponent<Toggle>();
            m_viewToggle = m_optionsMenuImage.transform.GetChild(7).GetComponent<Toggle>();
            m_autoTargetToggle = m_optionsMenuImage.transform.GetChild(8).GetComponent<Toggle>();

            //Colors
            m_lockedAchievementColor = m_achievementPanel.transform.GetChild(4).GetComponent<Text>().color;
            m_unlockedAchievementColor = m_achievementPanel.transform.GetChild(5).GetComponent<Text>().color;
            // These two lines read texts and buttons assigned above, so they must stay after the
            // text and button sections.
            m_tournamentTextColor = m_tournamentFightText.color;
            m_tournamentImageColor = m_tournamentFightButton.transform.GetChild(1).GetComponent<Image>().color;
            m_championNameColor = m_championFightNameText.color;
            m_championRewardColor = m_championFightText.color;
            m_championRewardImageColor = m_championFightButton.transform.GetChild(2).GetComponent<Image>().color;

            //Sounds
            m_armorBreakSound = transform.root.GetChild(0).GetChild(9).GetChild(0).GetComponent<AudioSource>().clip;
            m_armorHitSound = transform.root.GetChild(0).GetChild(9).GetChild(1).GetComponent<AudioSource>().clip;
            m_blockingSound = transform.root.GetChild(0).GetChild(9).GetChild(2).GetComponent<AudioSource>().clip;
            m_hitLeftSound = transform.root.GetChild(0).GetChild(9).GetChild(3).GetComponent<AudioSource>().clip;
            m_hitRightSound = transform.root.GetChild(0).GetChild(9).GetChild(4).GetComponent<AudioSource>().clip;        
            m_hitBackSound = transform.root.GetChild(0).GetChild(9).GetChild(5).GetComponent<AudioSource>().clip;         
            m_dyingSound = transform.root.GetChild(0).GetChild(9).GetChild(6).GetComponent<AudioSource>().clip;       
            m_drinkPotionSound = transform.root.GetChild(0).GetChild(9).GetChild(7).GetComponent<AudioSource>().clip;      
            m_stabThrowHookSound = transform.root.GetChild(0).GetChild(9).GetChild(8).GetComponent<AudioSource>().clip;
            m_defeatSound = transform.root.GetChild(0).GetChild(9).GetChild(9).GetComponent<AudioSource>().clip;
            m_victorySound = transform.root.GetChild(0).GetChild(9).GetChild(10).GetComponent<AudioSource>().clip;
            m_doorOpenSound = transform.root.GetChild(0).GetChild(9).GetChild(11).GetComponent<AudioSource>().clip;
            m_runningSound = transform.root.GetChild(0).GetChild(9).GetChild(12).GetComponent<AudioSource>().clip;
            m_slashSound = transform.root.GetChild(0).GetChild(9).GetChild(13).GetComponent<AudioSource>().clip;
            m_buyingSound = transform.root.GetChild(0).GetChild(9).GetChild(14).GetComponent<AudioSource>().clip;
            m_buttonPressSound = transform.root.GetChild(0).GetChild(9).GetChild(15).GetComponent<AudioSource>().clip;         
            m_townMainMenuMusic = transform.root.GetChild(0).GetChild(9).GetChild(16).GetComponent<AudioSource>().clip;       
            m_combatMusic = transform.root.GetChild(0).GetChild(9).GetChild(17).GetComponent<AudioSource>().clip;      
            m_drumrollSound = transform.root.GetChild(0).GetChild(9).GetChild(18).GetComponent<AudioSource>().clip;      
            m_rapidBrakingSound = transform.root.GetChild(0).GetChild(9).GetChild(19).GetComponent<AudioSource>().clip;

            // The anvil source sits on the same object as the blacksmith NPCManager. Unlike the
            // clips above, the AudioSource itself is kept.
            m_anvilAudioSource = transform.root.GetChild(6).GetChild(3).GetChild(1).GetChild(1).GetComponent<AudioSource>();
            // The music source sits directly on root child 0, the parent of the sound holder and
            // shop slots.
            m_musicAudioSource = transform.root.GetChild(0).GetComponent<AudioSource>();
        }
       
        #endregion Initializaion

        #region Getters and setters
        //Game Managers

        /// <summary>
        /// This property gets the singleton instance.
        /// </summary>
        public static ObjectList Instance
        {
            // This is null until an ObjectList has run Awake. A copy that destroys itself in Awake
            // never replaces the first instance.
            get { return m_instance; }
        }


        /// <summary>
        /// This property gets the main manager component.
        /// </summary>
        public MainManager MainManager
        {
            get { return m_mainManager; }
        }


        /// <summary>
        /// This property gets the stats manager component.
        /// </summary>
        public StatsManager StatsManager
        {
            get { return m_statsManager; }
        }
       

        /// <summary>
        /// This property gets the equipement manager component.
        /// </summary>
        public EquipmentManager EquipmentManager
        {
            get { return m_equipmentManager; }
        }


        /// <summary>
        /// This property gets the shop manager component.
        /// </summary>
        public ShopManager ShopManager
        {
            get { return m_shopManager; }
        }


        /// <summary>
        /// This property gets the combat manager component.
        /// </summary>
        public CombatManager CombatManager
        {
            get { return m_combatManager; }
        }


        /// <summary>
        /// This property gets the spawn manager component.
        /// </summary>
        public SpawnManager SpawnManager
        {
            get { return m_spawnManager; }
        }


        /// <summary>
        /// This property gets the world map manager component.
        /// </summary>
        public WorldMapManager WorldMapManager
        {
            get { return m_worldMapManager; }
        }


        /// <summary>
        /// This property gets the save manager component.
        /// </summary>
        public SaveManager SaveManager
        {
            get { return m_saveManager; }
        }


        /// <summary>
        /// This property gets the customization manager component.
        /// </summary>
        public CustomizationManager CustomizationManager
        {
            get { return m_customizationManager; }
        }


        /// <summary>
        /// This property gets the tutorial manager component.
        /// </summary>
        public TutorialManager TutorialManager
        {
            get { return m_tutorialManager; }
        }


        /// <summary>
        /// This property gets the achievements manager component.
        /// </summary>
        public AchievementsManager AchievementsManager
        {
            get { return m_achievementsManager; }
        }


        /// <summary>
        /// This property gets the blacksmith reference .
        /// </summary>
        public NPCManager BlacksmithReference
        {
            get { return m_blacksmithReference; }
        }


        /// <summary>
        /// This property gets the reward manager.
        /// </summary>
        public RewardManager RewardManager
        {
            get { return m_rewardManager; }
        }


        /// <summary>
        /// This property gets the translation manager.
        /// </summary>
        public TranslationManager TranslationManager
        {
            get { return m_translationManager; }
        }

        /// <summary>
        /// This property gets the waves mob pooler component, which is taken from this GameObject.
        /// </summary>
        public WavesMobPooler WavesMobPooler
        {
            get { return m_wavesMobPooler; }
        }

        //Spawn
        /// <summary>
        /// This property gets the player spawn zone used by the mobs.
        /// </summary>
        public Collider PlayerSpawnZone
        {
            get { return m_playersSpawnZone; }
        }


        /// <summary>
        /// This property gets the mob spawn zone for the wave 1.
        /// </summary>
        public Collider Wave1SpawnZone
        {
            get { return m_wave1SpawnZone; }
        }


        /// <summary>
        /// This property gets the mob spawn zone for the wave 2.
        /// </summary>
        public Collider Wave2SpawnZone
        {
            get { return m_wave2SpawnZone; }
        }


        /// <summary>
        /// This property gets the mob spawn zone for the last wave.
        /// </summary>
        public Collider LastWaveSpawnZone
        {
            get { return m_lastWaveSpawnZone; }
        }


        /// <summary>
        /// This property gets the player spawn zone used by the mobs for the arena 2.
        /// </summary>
        public Collider Arena2PlayerSpawnZone
        {
            get { return m_arena2PlayersSpawnZone; }
        }


        /// <summary>
        /// This property gets the mob spawn zone for the wave 1 of arena 2.
        /// </summary>
        public Collider Arena2Wave1SpawnZone
        {
            get { return m_arena2Wave1SpawnZone; }
        }


        /// <summary>
        /// This property gets the mob spawn zone for the wave 2 of arena 2.
        /// </summary>
        public Collider Arena2Wave2SpawnZone
        {
            get { return m_arena2Wave2SpawnZone; }
        }


        /// <summary>
        /// This property gets the mob spawn zone for the last wave of arena 2.
        /// </summary>
        public Collider Arena2LastWaveSpawnZone
        {
            get { return m_arena2LastWaveSpawnZone; }
        }


        /// <summary>
        /// This property gets the free for all spawns.
        /// </summary>
        public Transform[] FreeForAllSpawns
        {
            // Index 0 is the free-for-all group transform itself, not a spawn point, and points
            // that were inactive during Initialize are missing.
            get { return m_freeForAllSpawns; }
        }


        /// <summary>
        /// This property gets the player's default spawn when first entering town.
        /// </summary>
        public Transform CitySpawn
        {
            get { return m_citySpawn; }
        }


        /// <summary>
        /// This property gets the main menu spawn point.
        /// </summary>
        public Transform MainMenuSpawn
        {
            get { return m_mainMenuSpawn; }
        }


        //Cameras
        /// <summary>
        /// This property gets the town camera.
        /// </summary>
        public Camera TownCamera
        {
            get { return m_townCamera; }
        }


        /// <summary>
        /// This property gets the combat camera.
        /// </summary>
        public Camera CombatCamera
        {
            get { return m_combatCamera; }
        }


        /// <summary>
        /// This property gets the shop camera.
        /// </summary>
        public Camera ShopCamera
        {
            get { return m_shopCamera; }
        }


        /// <summary>
        /// This property gets the main menu camera.
        /// </summary>
        public Camera MainMenuCamera
        {
            get { return m_mainMenuCamera; }
        }


        /// <summary>
        /// This property gets the character customization camera.
        /// </summary>
        public Camera CharacterCustomizationCamera
        {
            get { return m_characterCustomizationCamera; }
        }


        /// <summary>
        /// This property gets the boss introduction camera.
        /// </summary>
        public Camera BossIntroductionCamera
        {
            get { return m_bossIntroductionCamera; }
        }


        /// <summary>
        /// This property gets the player introduction camera.
        /// </summary>
        public Camera PlayerIntroductionCamera
        {
            get { return m_playerIntroductionCamera; }
        }


        //Player
        /// <summary>
        /// This property gets all the players in the scene.
        /// </summary>
        public List<GameObject> PlayersInScene
        {
            // This returns the live list. Adding or removing entries changes what every other
            // caller sees.
            get { return m_playersInScene; }
        }


        /// <summary>
        /// This property gets parts for the players in the scene.
        /// </summary>
        public List<GameObject> PlayersParts
        {
            get { return m_playersParts; }
        }


        /// <summary>
        /// This property gets the parent transform for all game equipment, root child 0, child 1.
        /// </summary>
        public Transform AllGameEquipmentParent
        {
            get { return m_allGameEquipmentParent; }
        }


        //Shop
        public List<Transform> ShopEquipmentPos
        {
            // This returns the live list of the five shop slots in child order 0 to 4.
            get { return m_shopEquipmentPos; }
        }


        //Equipment
        /// <summary>
        /// This property gets all the game equipment in the scene.
        /// </summary>
        public List<GameObject> AllGameEquipment
        {
            // Initialize never fills this list. It starts empty and holds only what other code
            // adds through this live reference.
            get { return m_allGameEquipment; }
        }


        /// <summary>
        /// This property gets all the player owned equipment.
        /// </summary>
        public List<GameObject> PlayerOwnedEquipment
        {
            // Initialize never fills this list either. Callers share and modify the same instance.
            get { return m_playerOwnedEquipment; }
        }


        //City
        /// <summary>
        /// This property gets all the city in the scene.
        /// </summary>
        public List<GameObject> Cities
        {
            get { return m_cities; }
        }


        /// <summary>
        /// This property gets all the arenas in the scene.
        /// </summary>
        public List<GameObject> Arenas
        {
            get { return m_arenas; }
        }


        /// <summary>
        /// This gets the city stuff object.
        /// </summary>
        public GameObject CityStuff
        {
            get { return m_cityStuff; }
        }


        //Text
        /// <summary>
        /// This property gets the gold amount texts.
        /// </summary>
        public List<Text> GoldAmountText
        {
            // Index 0 is the main canvas text and index 1 the alchemist menu text.
            get { return m_playerGoldAmountText; }
        }



        /// <summary>
        /// This property gets the player stats texts.
        /// </summary>
        public List<Text> PlayerStatsText
        {
            get { return m_playerStatsText; }
        }


        //Parent
        /// <summary>
        /// This property gets the mob parent transform.
        /// </summary>
        public Transform MobParent
        {
            get { return m_mobParent; }
        }


        /// <summary>
        /// This property gets the player parent transform.
        /// </summary>
        public Transform PlayerParent
        {
            get { return m_playerParent; }
        }


        /// <summary>
        /// This property gets the projectile parent transform.
        /// </summary>
        public Transform ProjectileParent
        {
            get { return m_projectileParent; }
        }


        /// <summary>
        /// This property gets the special attacks parent transform.
        /// </summary>
        public Transform SpecialAttacksParent
        {
            get { return m_specialAttacksParent; }
        }


        /// <summary>
        /// This property gets the ground Spikes parent transform.
        /// </summary>
        public Transform GroundSpikesParent
        {
            get { return m_groundSpikesParent; }
        }


        /// <summary>
        /// This property gets the joystick UI transform.
        /// </summary>
        public RectTransform JoystickUITransform
        {
            get { return m_joystickUITransform; }
        }


        //Others
        /// <summary>
        /// This property gets the starting camera postion.
        /// </summary>
        public Vector3 StartingCameraPos
        {
            // This returns the fixed value (0, 7.35, -19), not a position read from the scene.
            get { return m_startingCameraPos; }
        }


        /// <summary>
        /// This gets the original position of the help button.
        /// </summary>
        public Vector3 HelpButtonOriginalPos
        {
            get { return m_helpButtonOriginalPos; }
        }


        /// <summary>
        /// This gets the original position of the joystick.
        /// </summary>
        public Vector3 JoystickOriginalPos
        {
            get { return m_joystickOriginalPos; }
        }


        //Physic objects
        /// <summary>
        /// This property gets the boomerang.
        /// </summary>
        public GameObject Boomerang
        {
            get { return m_boomerang; }
        }


        /// <summary>
        /// This property gets the darts.
        /// </summary>
        public GameObject Darts
        {
            get { return m_darts; }
        }


        /// <summary>
        /// This property gets the energy slash.
        /// </summary>
        public GameObject EnergySlash
        {
            get { return m_energySlash; }
        }


        /// <summary>
        /// This property gets the hook.
        /// </summary>
        public GameObject Hook
        {
            get { return m_hook; }
        }


        /// <summary>
        /// This property gets the ground smash.
        /// </summary>
        public GameObject GroundSmash
        {
            get { return m_groundSmash; }
        }

        /// <summary>
        /// This property gets the ground spike.
        /// </summary>
        public GameObject GroundSpike
        {
            get { return m_groundSpike; }
        }


        /// <summary>
        /// This property gets the rapid attacks.
        /// </summary>
        public GameObject RapidAttacks
        {
            get { return m_rapidAttacks; }
        }


        /// <summary>
        /// This property gets the plasma orb.
        /// </summary>
        public GameObject PlasmaOrb
        {
            get { return m_plasmaOrb; }
        }


        /// <summary>
        /// This property gets the plague.
        /// </summary>
        public GameObject Plague
        {
            get { return m_plague; }
        }


        //Components
        /// <summary>
        /// This property gets and sets the player game object.
        /// </summary>
        public GameObject Player
        {
            // Setting this replaces only the stored GameObject. Character, PlayersInScene,
            // PlayersParts and the particle event components still refer to the player found in
            // Initialize.
            get { return m_player; }
            set { m_player = value; }
        }


        /// <summary>
        /// This property gets and sets the character component.
        /// </summary>
        public Character.Character Character
        {
            // Setting this does not change Player. Keeping the two in step is up to the caller.
            get { return m_character; }
            set { m_character = value; }
        }


        /// <summary>
        /// This property gets the training menu component.
        /// </summary>
        public TrainingMenu TrainingMenu
        {
            get { return m_trainingMenu; }
        }


        /// <summary>
        /// This property gets the world map menu component.
        /// </summary>
        public WorldMapMenu WorldMapMenu
        {
            get { return m_worldMapMenu; }
        }


        /// <summary>
        /// This property gets the alchimist menu component.
        /// </summary>
        public AlchimistMenu AlchimistMenu
        {
            get { return m_alchimistMenu; }
        }


        /// <summary>
        /// This property gets the check spawn component.
        /// </summary>
        public CheckSpawn CheckSpawn
        {
            get { return m_checkSpawn; }
        }


        /// <summary>
        /// This property gets the feet particle events component.
        /// </summary>
        public FeetParticleEvents FeetParticleEvents
        {
            get { return m_feetParticleEvents; }
        }


        /// <summary>
        /// This property gets the weapon particle events component.
        /// </summary>
        public WeaponsParticleEvents WeaponsParticleEvents
        {
            get { return m_weaponsParticleEvents; }
        }


        /// <summary>
        /// This property gets the texture painter component.
        /// </summary>
        public TexturePainter TexturePainter
        {
            get { return m_texturePainter; }
        }


        /// <summary>
        /// This property gets the boss introduction camera component.
        /// </summary>
        public IntroductionCamera BossIntroduction
        {
            get { return m_bossIntroduction; }
        }


        /// <summary>
        /// This property gets the player introduction camera component.
        /// </summary>
        public IntroductionCamera PlayerIntroduction
        {
            get { return m_playerIntroduction; }
        }


        /// <summary>
        /// This property gets the joystick component.
        /// </summary>
        public DigitalRubyShared.FingersJoystickScript Joystick
        {
            get { return m_joystick; }
        }


        //Canvases   
        /// <summary>
        /// This property gets the main canvas component.
        /// </summary>
        public Canvas MainCanvas
        {
            get { return m_mainCanvas; }
        }


        /// <summary>
        /// This property gets the shop canvas component.
        /// </summary>
        public Canvas ShopCanvas
        {
            get { return m_shopCanvas; }
        }


        /// <summary>
        /// This property gets the character customization canvas component.
        /// </summary>
        public Canvas CharacterCustomizationCanvas
        {
            get { return m_characterCustomizationCanvas; }
        }


        //Sliders
        /// <summary>
        /// This property gets the player health slider component.
        /// </summary>
        public Slider PlayerHealthSlider
        {
            get { return m_playerHealthSlider; }
        }


        /// <summary>
        /// This property gets the player stamina slider component.
        /// </summary>
        public Slider PlayerStaminaSlider
        {
            get { return m_playerStaminaSlider; }
        }


        /// <summary>
        /// This property gets the red slider colors component.
        /// </summary>
        public Slider RedColorSlider
        {
            get { return m_redColorSlider; }
        }


        /// <summary>
        /// This property gets the green slider colors component.
        /// </summary>
        public Slider GreenColorSlider
        {
            get { return m_greenColorSlider; }
        }


        /// <summary>
        /// This property gets the blue slider colors component.
        /// </summary>
        public Slider BlueColorSlider
        {
            get { return m_blueColorSlider;  }
        }


        /// <summary>
        /// This property gets the paint brush size component.
        /// </summary>
        public Slider BrushSizeSlider
        {
            get { return m_brushSizeSlider;  }
        }


        /// <summary>
        /// This property gets the exp bar slider component.
        /// </summary>
        public Slider ExpSlider
        {
            get { return m_expSlider;  }
        }


        //Images
        /// <summary>
        /// This property gets the combat over menu image component.
        /// </summary>
        public Image CombatOverMenuImage
        {
            get { return m_combatOverMenuImage; } 
        }


        /// <summary>
        /// This property gets the training menu image component.
        /// </summary>
        public Image TrainingMenuImage
        {
            get { return m_trainingMenuImage; } 
        }


        /// <summary>
        /// This property gets the hero stats panel image component.
        /// </summary>
        public Image HeroStatsInfoImage
        {
            get { return m_heroStatsInfoImage; }
        }


        /// <summary>
        /// This property gets the hero talents panel image component.
        /// </summary>
        public Image HeroTalentsPanel
        {
            get { return m_heroTalentsPanel; }
        }


        /// <summary>
        /// This property gets the world map image component.
        /// </summary>
        public Image WorldMapMenuImage
        {
            get { return m_worldMapMenuImage; } 
        }


        /// <summary>
        /// This property gets the world map options menu image component.
        /// </summary>
        public Image WorldMapOptionsMenuImage
        {
            get { return m_worldMapOptionsMenuImage; } 
        }


        /// <summary>
        /// This property gets the Alchimist menu image component.
        /// </summary>
        public Image AlchimistMenuImage
        {
            get { return m_alchimistMenuImage; } 
        }


        /// <summary>
        /// This property gets the combat menu image component.
        /// </summary>
        public Image BattleMenuImage
        {
            get { return m_battleMenuImage; } 
        }


        /// <summary>
        /// This property gets the options menu image component.
        /// </summary>
        public Image OptionsMenuImage
        {
            get { return m_optionsMenuImage; } 
        }


        /// <summary>
        /// This property gets the main menu image component.
        /// </summary>
        public Image MainMenuImage
        {
            get { return m_mainMenuImage; } 
        }


        /// <summary>
        /// This property gets the shop selected item info image component.
        /// </summary>
        public Image SelectedCategoryItemInfoImage
        {
            get { return m_selectedCategoryItemInfoImage; }
        }


        /// <summary>
        /// This property gets the reward video image component.
        /// </summary>
        public Image RewardVideoMenuImage
        {
            get { return m_rewardVideoMenuImage; }
        }


        /// <summary>
        /// This property gets the gold gained image component.
        /// </summary>
        public Image GoldGainedImage
        {
            get { return m_goldGainImage; }
        }


        /// <summary>
        /// This property gets the gold amount image component.
        /// </summary>
        public Image GoldAmountImage
        {
            get { return m_goldAmountImage; }
        }


        /// <summary>
        /// This property gets the total gold image component.
        /// </summary>
        public Image TotalGoldImage
        {
            get { return m_totalGoldImage; }
        }


        /// <summary>
        /// This property gets the reward info menu component.
        /// </summary>
        public Image RewardInfoMenu
        {
            get { return m_rewardInfoMenu; } 
        }


        /// <summary>
        /// This property gets the skin colors name menu component.
        /// </summary>
        public Image SkinColorsNameMenu
        {
            get { return m_skinColorsNameMenu; } 
        }


        /// <summary>
        /// This property gets the paint menu component.
        /// </summary>
        public Image PaintingMenu
        {
            get { return m_paintingMenu; } 
        }


        /// <summary>
        /// This property gets the clear painting confirmation component.
        /// </summary>
        public Image ClearPaintingConfirmation
        {
            get { return m_clearPaintingConfirmation; } 
        }


        /// <summary>
        /// This gets the empty selection warning menu.
        /// </summary>
        public Image EmptySelectionWarningMenu
        {
            get { return m_emptySelectionWarningMenu; } 
        }


        /// <summary>
        /// This property gets the upgrade info image.
        /// </summary>
        public Image UpgradeItemInfoImage
        {
            get { return m_upgradeItemInfoImage; }
        }


        /// <summary>
        /// This property gets the upgrade result image.
        /// </summary>
        public Image UpgradeResultImage
        {
            get { return m_upgradeResultImage; }
        }


        /// <summary>
        /// This property gets the closed chest image.
        /// </summary>
        public Image ClosedChestImage
        {
            get { return m_closedChestImage; }
        }


        /// <summary>
        /// This property gets the opened chest image.
        /// </summary>
        public Image OpenedChestImage
        {
            get { return m_openedChestImage; }
        }


        /// <summary>
        /// This property gets the gold reward ad image.
        /// </summary>
        public Image GoldRewardAdImage
        {
            get { return m_goldRewardAdImage; }
        }


        /// <summary>
        /// This property gets the blacksmith challenge panel component.
        /// </summary>
        public Image BlacksmithChallengePanel
        {
            get { return m_blacksmithChallengePanel; } 
        }


        /// <summary>
        /// This property gets the new game confirmation panel component.
        /// </summary>
        public Image NewGameConfirmationPanel
        {
            get { return m_newGameConfirmationPanel; }
        }

        /// <summary>
        /// This property gets the health icon component.
        /// </summary>
        public Image HealthIcon
        {
            get { return m_healthIcon; } 
        }


        /// <summary>
        /// This property gets the stamina icon component.
        /// </summary>
        public Image StaminaIcon
        {
            get { return m_staminaIcon; } 
        }


        /// <summary>
        /// This property gets the welcome banner component.
        /// </summary>
        public Image WelcomeBanner
        {
            get { return m_welcomeBanner; } 
        }


        /// <summary>
        /// This property gets the victory banner component.
        /// </summary>
        public Image VictoryBanner
        {
            get { return m_victoryBanner; } 
        }


        /// <summary>
        /// This property gets the defeat banner component.
        /// </summary>
        public Image DefeatBanner
        {
            get { return m_defeatBanner; } 
        }


        /// <summary>
        /// This property gets the star background component.
        /// </summary>
        public Image StarsBackground
        {
            get { return m_starsBackground; } 
        }


        /// <summary>
        /// This property gets the first star component.
        /// </summary>
        public Image FirstStar
        {
            get { return m_firstStar; } 
        }


        /// <summary>
        /// This property gets the middle star component.
        /// </summary>
        public Image MiddleStar
        {
            get { return m_middleStar; } 
        }


        /// <summary>
        /// This property gets the last star component.
        /// </summary>
        public Image LastStar
        {
            get { return m_lastStar; } 
        }


        /// <summary>
        /// This property gets the death icon component.
        /// </summary>
        public Image DeathIcon
        {
            get { return m_deathIcon; } 
        }


        /// <summary>
        /// This property gets the stab stack 1 component.
        /// </summary>
        public Image StabStack1
        {
            get { return m_stabStack1; } 
        }


        /// <summary>
        /// This property gets the stab stack 2 component.
        /// </summary>
        public Image StabStack2
        {
            get { return m_stabStack2; } 
        }


        /// <summary>
        /// This property gets the stab stack 3 component.
        /// </summary>
        public Image StabStack3
        {
            get { return m_stabStack3; } 
        }


        /// <summary>
        /// This property gets the paint result color image component.
        /// </summary>
        public Image ResultColorImage
        {
            get { return m_resultColorImage; } 
        }


        /// <summary>
        /// This property gets the logo screen component.
        /// </summary>
        public Image LogoScreen
        {
            get { return m_logoScreen; } 
        }


        /// <summary>
        /// This property gets the tutorial panel component.
        /// </summary>
        public Image TutorialPanel
        {
            get { return m_tutorialPanel; } 
        }


        /// <summary>
        /// This property gets the achievement panel component.
        /// </summary>
        public Image AchievementPanel
        {
            get { return m_achievementPanel; } 
        }


        /// <summary>
        /// This property gets the popup achievement panel component.
        /// </summary>
        public Image AchievementPopup
        {
            get { return m_achievementPopup; } 
        }


        /// <summary>
        /// This property gets the blacksmith challenge win popup component.
        /// </summary>
        public Image BlacksmithChallengeWinPopup
        {
            get { return m_blacksmithChallengeWinPopup; } 
        }


        /// <summary>
        /// This property gets the confirmation clear stats panel component.
        /// </summary>
        public Image ClearStatsConfirmationPanel
        {
            get { return m_clearStatsConfirmationPanel; } 
        }


        /// <summary>
        /// This property gets the clear stats gold cost image.
        /// </summary>
        public Image ClearStatsGoldCostImage
        {
            get { return m_clearStatsGoldCostImage; } 
        }


        /// <summary>
        /// This property gets the stab stack image for each gladiator skins component.
        /// </summary>
        public Image StabGladiatorImage
        {
            get { return m_stabGladiatorImage; }
        }


        /// <summary>
        /// This property gets the stab stack image for each Spartan skins component.
        /// </summary>
        public Image StabSpartanImage
        {
            get { return m_stabSpartanImage; }
        }


        /// <summary>
        /// This property gets the input field component.
        /// </summary>
        public InputField NameInput
        {
            get { return m_nameInput;}
        }

        //Texts
        /// <summary>
        /// This property gets the win / lose text component.
        /// </summary>
        public Text WinLoseText
        {
            get { return m_winLoseText; }
        }

        /// <summary>
        /// This property gets the normal fight text component.
        /// </summary>
        public Text NormalFightText
        {
            get { return m_normalFightText; }
        }

        /// <summary>
        /// This property gets the free for all text component.
        /// </summary>
        public Text FreeForAllText
        {
            get { return m_freeForAllFightText; }
        }

        /// <summary>
        /// This property gets the champion fight text component.
        /// </summary>
        public Text ChampionFightText
        {
            get { return m_championFightText; }
        }


        /// <summary>
        /// This property gets the gold gained text component.
        /// </summary>
        public Text GoldGainedText
        {
            get { return m_goldGainedText; }
        }


        /// <summary>
        /// This property gets the shop item name text component.
        /// </summary>
        public Text ItemNameText
        {
            get { return m_itemNameText; }
        }


        /// <summary>
        /// This property gets the shop item stats  text component.
        /// </summary>
        public Text ItemStatsText
        {
            get { return m_itemStatsText; }
        }


        /// <summary>
        /// This property gets the fight timer counterdown text component.
        /// </summary>
        public Text FightTimerCountdownText
        {
            get { return m_fightTimerCountdownText; }
        }


        /// <summary>
        /// This property gets the current location text component.
        /// </summary>
        public Text CurrentLocationText
        {
            get { return m_currentLocationText; }
        }


        /// <summary>
        /// This property gets the city name text component.
        /// </summary>
        public Text CityNameText
        {
            get { return m_cityNameText; }
        }


        /// <summary>
        /// This property gets the city description text component.
        /// </summary>
        public Text CityDescriptionText
        {
            get { return m_cityDescText; }
        }


        /// <summary>
        /// This property gets the weird guy text component.
        /// </summary>
        public Text WeirdGuyText
        {
            get { return m_weirdGuyText; }
        }


        /// <summary>
        /// This property gets the player hp percentage text component.
        /// </summary>
        public Text PlayerHealthPercentageText
        {
            get { return m_playerHealthPercentageText; }
        }


        /// <summary>
        /// This property gets the player stamina percentage text component.
        /// </summary>
        public Text PlayerStaminaPercentageText
        {
            get { return m_playerStaminaPercentageText; }
        }


        /// <summary>
        /// This property gets the reward adtext component.
        /// </summary>
        public Text RewardAdText
        {
            get { return m_rewardText; }
        }


        /// <summary>
        /// This property gets the upgrade info text component.
        /// </summary>
        public Text UpgradeInfoText
        {
            get { return m_upgradeInfoText; }
        }


        /// <summary>
        /// This property gets the upgrade result text component.
        /// </summary>
        public Text UpgradeResultText
        {
            get { return m_upgradeResultText; }
        }


        /// <summary>
        /// This property gets the HP without equipement text panel component.
        /// </summary>
        public Text HPWoutText
        {
            get { return m_hpWoutText; }
        }


        /// <summary>
        /// This property gets the stamina without equipement text panel component.
        /// </summary>
        public Text StamWoutText
        {
            get { return m_stamWoutText; }
        }


        /// <summary>
        /// This property gets the DPS without equipement text panel component.
        /// </summary>
        public Text DPSWoutText
        {
            get { return m_dpsWoutText; }
        }

        /// <summary>
        /// This property gets the APS without equipement text panel component.
        /// </summary>
        public Text APSWoutText
        {
            get { return m_apsWoutText; }
        }

        /// <summary>
        /// This property gets the HP with equipement text panel component.
        /// </summary>
        public Text HPWText
        {
            get { return m_hpWText ; }
        }   


        /// <summary>
        /// This property gets the stamina with equipement text panel component.
        /// </summary>
        public Text StamWText
        {
            get { return m_stamWText; }
        }


        /// <summary>
        /// This property gets the DPS with equipement text panel component.
        /// </summary>
        public Text DPSWText
        {
            get { return m_dpsWText; }
        }


        /// <summary>
        /// This property gets the APS with equipement text panel component.
        /// </summary>
        public Text APSWText
        {
            get { return m_apsWText; }
        }


        /// <summary>
        /// This property gets the reward ad button text component.
        /// </summary>
        public Text RewardAdButtonText
        {
            get { return m_rewardAdButtonText; }
        }


        /// <summary>
        /// This property gets the tournament fight text component.
        /// </summary>
        public Text TournamentFightText
        {
            get { return m_tournamentFightText; }
        }


        /// <summary>
        /// This property gets the blacksmith challenge timer text component.
        /// </summary>
        public Text BlacksmithChallengeTimerText
        {
            get { return m_blacksmithChallengeTimerText; }
        }


        /// <summary>
        /// This property gets the blacksmith challenge kill amount text component.
        /// </summary>
        public Text BlacksmithChallengeKillAmountText
        {
            get { return m_blacksmithChallengeKillAmountText; }
        }


        /// <summary>
        /// This property gets the exp gained text component.
        /// </summary>
        public Text ExpGainedText
        {
            get { return m_expGainedText; }
        }


        /// <summary>
        /// This property gets the talent points available text component.
        /// </summary>
        public Text TalentPointsAvailableText
        {
            get { return m_talentPointsAvailableText; }
        }


        /// <summary>
        /// This property gets the critical chance text component.
        /// </summary>
        public Text CriticalChanceText
        {
            get { return m_criticalChanceText; }
        }


        /// <summary>
        /// This property gets the dodge chance text component.
        /// </summary>
        public Text DodgeChanceText
        {
            get { return m_dodgeChanceText; }
        }


        /// <summary>
        /// This property gets the armor bonus damage text component.
        /// </summary>
        public Text ArmorBonusDamageText
        {
            get { return m_armorBonusDamageText; }
        }


        /// <summary>
        /// This property gets the stab bonus damage text component.
        /// </summary>
        public Text StabBonusDamageText
        {
            get { return m_stabBonusText; }
        }


        /// <summary>
        /// This property gets the slash bonus damage text component.
        /// </summary>
        public Text SlashBonusDamageText
        {
            get { return m_slashBonusText; }
        }


        /// <summary>
        /// This property gets the thorn damage text component.
        /// </summary>
        public Text ThornDamageText
        {
            get { return m_thornDamageText; }
        }


        /// <summary>
        /// This property gets the life steal text component.
        /// </summary>
        public Text LifeStealText
        {
            get { return m_lifeStealText; }
        }


        /// <summary>
        /// This property gets the half life bonus damage text component.
        /// </summary>
        public Text HalfLifeBonusDamageText
        {
            get { return m_halfLifeBonusDamageText; }
        }


        /// <summary>
        /// This property gets the stab upgrade text component.
        /// </summary>
        public Text StabUpgradeText
        {
            get { return m_stabUpgradeText; }
        }


        /// <summary>
        /// This property gets the slash thrown upgrade text component.
        /// </summary>
        public Text SlashThrowUpgradeText
        {
            get { return m_slashThrowUpgradeText; }
        }


        /// <summary>
        /// This property gets the special upgrade text component.
        /// </summary>
        public Text SpecialUpgradeText
        {
            get { return m_specialUpgradeText; }
        }

        /// <summary>
        /// This property gets the stab stacks counter text component.
        /// </summary>
        public Text StabStacksCounterText
        {
            get { return m_stabStacksCounterText; }
        }


        /// <summary>
        /// This property gets the tutorial text component.
        /// </summary>
        public Text TutorialText
        {
            get { return m_tutorialText; }
        }


        /// <summary>
        /// This property gets the achievement unlocked name text component.
        /// </summary>
        public Text AchievementUnlockedNameText
        {
            get { return m_achievementUnlockedNameText; }
        }


        /// <summary>
        /// This property gets the buy button text component.
        /// </summary>
        public Text BuyButtonText
        {
            get { return m_buyButtonText; }
        }


        /// <summary>
        /// This property gets the forfeit text component.
        /// </summary>
        public Text ForfeitText
        {
            get { return m_forfeitText; }
        }


        /// <summary>
        /// This property gets the champion fight name text component.
        /// </summary>
        public Text ChampionFightNameText
        {
            get { return m_championFightNameText; }
        }


        /// <summary>
        /// This property gets the name level text component.
        /// </summary>
        public Text NameLevelText
        {
            get { return m_nameLevelText; }
        }


        /// <summary>
        /// This property gets the exp bar info text component.
        /// </summary>
        public Text ExpBarInfoText
        {
            get { return m_expBarInfoText; }
        }


        /// <summary>
        /// This property gets the level text component.
        /// </summary>
        public Text LevelText
        {
            get { return m_levelText; }
        }


        /// <summary>
        /// This property gets the challenge win text component.
        /// </summary>
        public Text ChallengeWinText
        {
            get { return m_challengeWinText; }
        }


        /// <summary>
        /// This property gets the clear stats text component.
        /// </summary>
        public Text ClearStatsText
        {
            get { return m_clearStatsText; }
        }


        //Banners
        /// <summary>
        /// This property gets the arena banner text component.
        /// </summary>
        public Text ArenaBannerText
        {
            get { return m_arenaBannerText; }
        }


        /// <summary>
        /// This property gets the alchemist banner text component.
        /// </summary>
        public Text AlchemistBannerText
        {
            get { return m_alchemistBannerText; }
        }


        /// <summary>
        /// This property gets the defeat banner text component.
        /// </summary>
        public Text DefeatBannerText
        {
            get { return m_defeatBannerText; }
        }


        /// <summary>
        /// This property gets the lootbox banner text component.
        /// </summary>
        public Text LootboxBannerText
        {
            get { return m_lootboxBannerText; }
        }


        /// <summary>
        /// This property gets the options banner text component.
        /// </summary>
        public Text OptionsBannerText
        {
            get { return m_optionsBannerText; }
        }


        /// <summary>
        /// This property gets the training banner text component.
        /// </summary>
        public Text TrainingBannerText
        {
            get { return m_trainingBannerText; }
        }


        /// <summary>
        /// This property gets the victory banner text component.
        /// </summary>
        public Text VictoryBannerText
        {
            get { return m_victoryBannerText; }
        }


        /// <summary>
        /// This property gets the welcome banner text component.
        /// </summary>
        public Text WelcomeBannerText
        {
            get { return m_welcomeBannerText; }
        }


        /// <summary>
        /// This property gets the save text component.
        /// </summary>
        public Text SaveCustoText
        {
            get { return m_saveCustoText; }
        }


        /// <summary>
        /// This property gets the clear text component.
        /// </summary>
        public Text ClearCustoText
        {
            get { return m_clearCustoText; }
        }


        /// <summary>
        /// This property gets the undo text component.
        /// </summary>
        public Text UndoCustoText
        {
            get { return m_undoCustoText; }
        }


        /// <summary>
        /// This property gets the done text component.
        /// </summary>
        public Text DoneCustoText
        {
            get { return m_doneCustoText; }
        }


        /// <summary>
        /// This property gets the skin colors title text component.
        /// </summary>
        public Text SkinColorsTitleText
        {
            get { return m_skinColorsTitleText; }
        }


        /// <summary>
        /// This property gets the brush size text component.
        /// </summary>
        public Text BrushSizeText
        {
            get { return m_brushSizeText; }
        }


        /// <summary>
        /// This property gets the brush type text component.
        /// </summary>
        public Text BrushTypesText
        {
            get { return m_brushTypesText; }
        }


        /// <summary>
        /// This property gets the brush color text component.
        /// </summary>
        public Text BrushColorText
        {
            get { return m_brushColorText; }
        }


        /// <summary>
        /// This property gets the hero's name title component.
        /// </summary>
        public Text HeroNameTitleText
        {
            get { return m_heroNameTitleText; }
        }


        /// <summary>
        /// This property gets the empty selection customization text component.
        /// </summary>
        public Text EmptySelectionCustoText
        {
            get { return m_emptySelectionCustoText; }
        }


        /// <summary>
        /// This property gets the empty selection close text component.
        /// </summary>
        public Text EmptySelectionCloseText
        {
            get { return m_empySelectionCloseText; }
        }


        /// <summary>
        /// This gets the clear paint confirmation text.
        /// </summary>
        public Text ClearConfirmationText
        {
            get { return m_clearConfirmationText; }
        }


        /// <summary>
        /// This gets the clear paint YES text.
        /// </summary>
        public Text ClearConfirmationYesText
        {
            get { return m_clearConfirmationYesText; }
        }


        /// <summary>
        /// This gets the clear paint NO text.
        /// </summary>
        public Text ClearConfirmationNoText
        {
            get { return m_clearConfirmationNoText; }
        }


        /// <summary>
        /// This property gets the select armor text component.
        /// </summary>
        public Text SelectArmorText
        {
            get { return m_selectArmorText; }
        }


        /// <summary>
        /// This property gets the select helmet text component.
        /// </summary>
        public Text SelectHelmetText
        {
            get { return m_selectHelmetText; }
        }


        /// <summary>
        /// This property gets the select shield text component.
        /// </summary>
        public Text SelectShieldText
        {
            get { return m_selectShieldText; }
        }


        /// <summary>
        /// This property gets the select weapon text component.
        /// </summary>
        public Text SelectWeaponText
        {
            get { return m_selectWeaponText; }
        }


        /// <summary>
        /// This property gets the Equip button text component.
        /// </summary>
        public Text EquipButtonText
        {
            get { return m_equipButtonText; }
        }


        /// <summary>
        /// This property gets the unequip button text component.
        /// </summary>
        public Text UnEquipButtonText
        {
            get { return m_unEquipButtonText; }
        }


        /// <summary>
        /// This property gets the quality substat button text component.
        /// </summary>
        public Text QualityButtonText
        {
            get { return m_qualityButtonText; }
        }


        /// <summary>
        /// This property gets the return shop button text component.
        /// </summary>
        public Text ReturnShopButtonText
        {
            get { return m_returnShopButtonText; }
        }

        /// <summary>
        /// This property gets the try upgrade button text component.
        /// </summary>
        public Text TryUpgradeButtonText
        {
            get { return m_tryUpgradeButtonText; }
        }


        /// <summary>
        /// This property gets the cancel upgrade button text component.
        /// </summary>
        public Text CancelUpgradeButtonText
        {
            get { return m_cancelUpgradeButtonText; }
        }


        /// <summary>
        /// This property gets the close upgrade info panel text component.
        /// </summary>
        public Text CloseUpgradeInfoPanelText
        {
            get { return m_closeUpgradeInfoPanelText; }
        }


        /// <summary>
        /// This property gets the play button text component.
        /// </summary>
        public Text PlayButtonText
        {
            get { return m_playButtonText; }
        }


        /// <summary>
        /// This property gets the new game button text component.
        /// </summary>
        public Text NewGameButtonText
        {
            get { return m_newGameButtonText; }
        }

        /// <summary>
        /// This property gets the credits button text component.
        /// </summary>
        public Text CreditsButtonText
        {
            get { return m_creditsButtonText; }
        }


        /// <summary>
        /// This property gets the settings button text component.
        /// </summary>
        public Text SettingsButtonText
        {
            get { return m_settingsButtonText; }
        }


        /// <summary>
        /// This property gets the quit button text component.
        /// </summary>
        public Text QuitButtonText
        {
            get { return m_exitButtonText; }
        }


        /// <summary>
        /// This property gets the main menu Options component.
        /// </summary>
        public Text MainMenuOptionsText
        {
            get { return m_mainMenuOptionsText;  }
        }


        /// <summary>
        /// This property gets the quit game Options text component.
        /// </summary>
        public Text QuitGameOptionsText
        {
            get { return m_quitGameOptionsText; }
        }


        /// <summary>
        /// This property gets the close Options text component.
        /// </summary>
        public Text CloseOptionsText
        {
            get { return m_closeOptionsText; }
        }


        /// <summary>
        /// This property gets the sound Options text component.
        /// </summary>
        public Text SoundOptionsText
        {
            get { return m_soundOptionsText; }
        }


        /// <summary>
        /// This property gets the achievements Options text component.
        /// </summary>
        public Text AchievementsButtonText
        {
            get { return m_achievementsButtonText; }
        }


        /// <summary>
        /// This property gets the music Options text component.
        /// </summary>
        public Text MusicOptionsText
        {
            get { return m_musicOptionsText; }
        }


        /// <summary>
        /// This property gets the languages Options text component.
        /// </summary>
        public Text LanguagesOptionsText
        {
            get { return m_languagesOptionsText;   }
        }


        /// <summary>
        /// This property gets the top view text component.
        /// </summary>
        public Text TopViewText
        {
            get { return m_topViewText; }
        }


        /// <summary>
        /// This property gets the close view Options text component.
        /// </summary>
        public Text CloseViewText
        {
            get { return m_closerViewText; }
        }


        /// <summary>
        /// This property gets the auto target text component.
        /// </summary>
        public Text AutoTargetText
        {
            get { return m_autoTargetText;  }
        }


        /// <summary>
        /// This property gets the return confirmation text component.
        /// </summary>
        public Text ReturnConfirmationYesText
        {
            get { return m_returnConfirmationYesText; }
        }


        /// <summary>
        /// This property gets the return confirmation no text component.
        /// </summary>
        public Text ReturnConfirmationNoText
        {
            get { return m_returnConfirmationNoText; }
        }


        /// <summary>
        /// This property gets the exit confirmation text component.
        /// </summary>
        public Text ExitConfirmationText
        {
            get { return m_exitConfirmationText; }
        }


        /// <summary>
        /// This property gets the exit confirmation yes text component.
        /// </summary>
        public Text ExitConfirmationYesText
        {
            get { return m_exitConfirmationYesText; }
        }


        /// <summary>
        /// This property gets the exit confirmation no text component.
        /// </summary>
        public Text ExitConfirmationNoText
        {
            get { return m_exitConfirmationNoText;}
        }


        /// <summary>
        /// This property gets the achievement panel title text component.
        /// </summary>
        public Text AchievementPanelTitleText
        {
            get { return m_achievementPanelTitleText; }
        }


        /// <summary>
        /// This property gets the color of the locked achievement text.
        /// </summary>
        public Color LockedAchievementColor
        {
            get { return m_lockedAchievementColor; }
        }


        /// <summary>
        /// This property gets the color of the unlocked achievement text.
        /// </summary>
        public Color UnlockedAchievementColor
        {
            get { return m_unlockedAchievementColor; }
        }


        /// <summary>
        /// This property gets the locked achievement text component.
        /// </summary>
        public Text LockedText
        {
            get { return m_lockedText; }
        }


        /// <summary>
        /// This property gets the unlocked achievement text component.
        /// </summary>
        public Text Unlockedtext
        {
            get { return m_unlockedText; }
        }


        /// <summary>
        /// This property gets the close button achievement panel text component.
        /// </summary>
        public Text CloseAchievementPanelText
        {
            get { return m_closeAchievementPanelText; }
        }


        /// <summary>
        /// This property gets the credits title text component.
        /// </summary>
        public Text CreditsTitleText
        {
            get { return m_creditsTitleText; }
        }


        /// <summary>
        /// This property gets the credits text component.
        /// </summary>
        public Text CreditsText
        {
            get { return m_creditsText; }
        }


        /// <summary>
        /// This property gets the close credits text component.
        /// </summary>
        public Text CloseCreditsText
        {
            get { return m_closeCreditsText; }
        }


        /// <summary>
        /// This property gets the tutorial yes text component.
        /// </summary>
        public Text TutorialYesText
        {
            get { return m_tutorialYesText; }
        }


        /// <summary>
        /// This property gets the tutorial no text component.
        /// </summary>
        public Text TutorialNoText
        {
            get { return m_tutorialNoText;  }
        }


        /// <summary>
        /// This property gets the tutorial close text component.
        /// </summary>
        public Text TutorialCloseText
        {
            get { return m_tutorialCloseText; }
        }


        /// <summary>
        /// This property gets the tutorial previous text component.
        /// </summary>
        public Text TutorialPreviousText
        {
            get { return m_tutorialPreviousText; }
        }


        /// <summary>
        /// This property gets the tutorial next text component.
        /// </summary>
        public Text TutorialNextText
        {
            get { return m_tutorialNextText; }
        }

        /// <summary>
        /// This property gets the watch reward video text component.
        /// </summary>
        public Text RewardVideoWatchText
        {
            get { return m_rewardVideoWatchText; }
        }


        /// <summary>
        /// This property gets the no reward video text component.
        /// </summary>
        public Text RewardVideoNoText
        {
            get { return m_rewardVideoNoText; }
        }


        /// <summary>
        /// This property gets the reward video close text component.
        /// </summary>
        public Text RewardVideoCloseText
        {
            get { return m_rewardVideoCloseText; }
        }


        /// <summary>
        /// This property gets the battle menu title text component.
        /// </summary>
        public Text BattleMenuTitleText
        {
            get { return m_battleMenuTitleText; }
        }


        /// <summary>
        /// This property gets the battle menu close text component.
        /// </summary>
        public Text BattleMenuCloseText
        {
            get { return m_battleMenuCloseText; }
        }


        /// <summary>
        /// This property gets the health potion text component.
        /// </summary>
        public Text HealthPotionsText
        {
            get { return m_healthPotionsText; }
        }


        /// <summary>
        /// This property gets the stamina potion text component.
        /// </summary>
        public Text StaminaPotionsText
        {
            get { return m_staminaPotionsText; }
        }


        /// <summary>
        /// This property gets the close alchemist text component.
        /// </summary>
        public Text CloseAlchemistText
        {
            get { return m_closeAlchemistText; }
        }


        /// <summary>
        /// This property gets the world map text component.
        /// </summary>
        public Text WorldMapText
        {
            get { return m_worldMapText; }
        }


        /// <summary>
        /// This property gets the gladiator peak text component.
        /// </summary>
        public Text GladiatorPeakText
        {
            get { return m_gladiatorPeakText; }
        }


        /// <summary>
        /// This property gets the imperial city location world map item text component.
        /// </summary>
        public Text ImperialCityText
        {
            get { return m_imperialCityText; }
        }


        /// <summary>
        /// This property gets the royal capital location world map item text component.
        /// </summary>
        public Text RoyalCapitalText
        {
            get { return m_royalCapitalText; }
        }


        /// <summary>
        /// This property gets the world map text component close button.
        /// </summary>
        public Text WorlMapCloseText
        {
            get { return m_worldMapCloseText; }
        }


        /// <summary>
        /// This property gets the travel button text component.
        /// </summary>
        public Text TravelText
        {
            get { return m_travelText; }
        }


        /// <summary>
        /// This property gets the close travel text component.
        /// </summary>
        public Text CloseTravelText
        {
            get { return m_closeTravelText; }
        }


        /// <summary>
        /// This property gets the vitality training text component.
        /// </summary>
        public Text TrainingVitalityText
        {
            get { return m_trainingVitalityText;}
        }


        /// <summary>
        /// This property gets the endurance training text component.
        /// </summary>
        public Text TrainingEnduranceText
        {
            get { return m_trainingEnduranceText; }
        }


        /// <summary>
        /// This property gets the strength training text component.
        /// </summary>
        public Text TrainingStrengthText
        {
            get { return m_trainingStrengthText; }
        }


        /// <summary>
        /// This property gets the agility training text component.
        /// </summary>
        public Text TrainingAgilityText
        {
            get { return m_trainingAgilityText; }
        }

        /// <summary>
        /// This property gets the training stats button text component.
        /// </summary>
        public Text TrainingStatsButtonText
        {
            get { return m_trainingStatsButtonText; }
        }


        /// <summary>
        /// This property gets the close training text component.
        /// </summary>
        public Text CloseTrainingText
        {
            get { return m_closeTrainingText; }
        }


        /// <summary>
        /// This property gets the training talents text component.
        /// </summary>
        public Text TrainingTalentsText
        {
            get { return m_trainingTalentsText; }
        }


        /// <summary>
        /// This property gets the hero stats training title text component.
        /// </summary>
        public Text TrainingHeroStatsTitleText
        {
            get { return m_trainingHeroStatsTitleText; }
        }


        /// <summary>
        /// This property gets the training without equipement text component.
        /// </summary>
        public Text TrainingWithoutEquipmentText
        {
            get { return m_trainingWithoutEquipmentText; }
        }


        /// <summary>
        /// This property gets the training with equipement text component.
        /// </summary>
        public Text TrainingWithEquipmentText
        {
            get { return m_trainingWithEquipmentText; }
        }


        /// <summary>
        /// This property gets the training total health text component.
        /// </summary>
        public Text TrainingTotalHealthText
        {
            get { return m_trainingTotalHealthText; }
        }


        /// <summary>
        /// This property gets the training total stamina text component.
        /// </summary>
        public Text TrainingTotalStaminaText
        {
            get { return m_trainingTotalStaminaText; }
        }


        /// <summary>
        /// This property gets the training total DPS text component.
        /// </summary>
        public Text TrainingDPSText
        {
            get { return m_trainingDPSText; }
        }


        /// <summary>
        /// This property gets the training total APS text component.
        /// </summary>
        public Text TrainingAPSText
        {
            get { return m_trainingAPSText; }
        }


        /// <summary>
        /// This property gets the training hero stats close text component.
        /// </summary>
        public Text TrainingHeroStatsCloseText
        {
            get { return m_trainingHeroStatsCloseText; }
        }


        /// <summary>
        /// This property gets the hero talent title text component.
        /// </summary>
        public Text TrainingTalentsTitleText
        {
            get { return m_trainingTalentsTitleText; }
        }
    

        /// <summary>
        /// This property gets the hero talent close button text component.
        /// </summary>
        public Text TrainingTalentsCloseButtonText
        {
            get { return m_trainingTalentsCloseButtonText; }
        }


        /// <summary>
        /// This property gets the reset talents text component.
        /// </summary>
        public Text TrainingResetTalentsButtonText
        {
            get { return m_trainingResetTalentsButtonText; }
        }


        /// <summary>
        /// This property gets the reset talents confirmation text component.
        /// </summary>
        public Text TrainingResetTalentsConfirmationText
        {
            get { return m_trainingResetTalentsConfirmationText; }
        }


        /// <summary>
        /// This property gets the reset talents yes text component.
        /// </summary>
        public Text TrainingResetTalentsYesText
        {
            get { return m_trainingResetTalentsYesText; }
        }


        /// <summary>
        /// This property gets the reset talents no text component.
        /// </summary>
        public Text TrainingResetTalentsNoText
        {
            get { return m_trainingResetTalentsNoText; }
        }


        /// <summary>
        /// This property gets the clear stats close text component.
        /// </summary>
        public Text TrainingClearStatsCloseText
        {
            get { return m_trainingClearStatsCloseText; }
        }


        /// <summary>
        /// This property gets the clear stats yes text component.
        /// </summary>
        public Text TrainingClearStatsYesText
        {
            get { return m_trainingClearStatsYesText; }
        }


        /// <summary>
        /// This property gets the clear stats no text component.
        /// </summary>
        public Text TrainingClearStatsNoText
        {
            get { return m_trainingClearStatsNoText; }
        }


        /// <summary>
        /// This property gets the stat points left training text lists.
        /// </summary>
        public List<Text> StatPointsLeft
        {
            // Index i matches training menu child 5 + i.
            get { return m_statPointsLeftText;  }
        }


        /// <summary>
        /// This property gets the achievement names text component.
        /// </summary>
        public List<Text> AchievementNamesText
        {
            // Eight entries. Index i shares its row with AchievementDescriptionsText[i].
            get { return m_achievementNamesText; }
        }


        /// <summary>
        /// This property gets the achievement descriptions text component.
        /// </summary>
        public List<Text> AchievementDescriptionsText
        {
            get { return m_achievementDescriptionsText; }
        }


        /// <summary>
        /// This property gets the new game confirmation text component.
        /// </summary>
        public Text NewGameConfirmationText
        {
            get { return m_newGameConfirmationText; }
        }


        /// <summary>
        /// This property gets the new game confirmation yes text component.
        /// </summary>
        public Text NewGameConfirmationYesText
        {
            get { return m_newGameConfirmationYesText; }
        }


        /// <summary>
        /// This property gets the new game confirmation no text component.
        /// </summary>
        public Text NewGameConfirmationNoText
        {
            get { return m_newGameConfirmationNoText; }
        }


        /// <summary>
        /// This property gets the normal combat text component.
        /// </summary>
        public Text NormalCombatText
        {
            get { return m_normalCombatText; }
        }


        /// <summary>
        /// This property gets the free for all combat text component.
        /// </summary>
        public Text FreeForAllCombatText
        {
            get { return m_freeForAllCombatText; }
        }


        /// <summary>
        /// This property gets the challenge champion text component.
        /// </summary>
        public Text ChallengeChampionText
        {
            get { return m_challengeChampionText; }
        }


        /// <summary>
        /// This property gets the achievement unlocked title text component.
        /// </summary>
        public Text AchievementUnlockedTitleText
        {
            get { return m_achievementUnlockedTitleText; }
        }


        /// <summary>
        /// This property gets the health potion quantity text component.
        /// </summary>
        public Text HealthPotionQuantityText
        {
            get { return m_healthPotionQuantityText; }
        }


        /// <summary>
        /// This property gets the health potion cooldown text component.
        /// </summary>
        public Text HealthPotionCooldownText
        {
            get { return m_healthPotionCooldownText; }
        }


        /// <summary>
        /// This property gets the stamina potion quantity text component.
        /// </summary>
        public Text StaminaPotionQuantityText
        {
            get { return m_staminaPotionQuantityText; }
        }


        /// <summary>
        /// This property gets the stamina potion cooldown text component.
        /// </summary>
        public Text StaminaPotionCooldownText
        {
            get { return m_staminaPotionCooldownText; }
        }
        #endregion Getters and setters


        #region Buttons
        /// <summary>
        /// This property gets the tournament fight button component.
        /// </summary>
        public Button TournamentFightButton
        {
            get { return m_tournamentFightButton; }
        }


        /// <summary>
        /// This property gets the champion fight button component.
        /// </summary> 
        public Button ChampionFightButton
        {
            get { return m_championFightButton; }
        }


        /// <summary>
        /// This property gets the return button component.
        /// </summary> 
        public Button ReturnMainMenuButton
        {
            get { return m_returnMainMenuButton; }
        }


        /// <summary>
        /// This property gets the new game button component.
        /// </summary> 
        public Button NewGameButton
        {
            get { return m_newGameButton; }
        }


        /// <summary>
        /// This property gets the quit button component.
        /// </summary>
        public Button QuitButton
        {
            get { return m_quitButton; }
        }


        /// <summary>
        /// This property gets the train Vitality button component.
        /// </summary>
        public Button TrainVitalityButton
        {
            get { return m_trainVitalityButton; }
        }


        /// <summary>
        /// This property gets the train Endurance button component.
        /// </summary>
        public Button TrainEnduranceButton
        {
            get { return m_trainEnduranceButton; }
        }


        /// <summary>
        /// This property gets the train Strength button component.
        /// </summary>
        public Button TrainStrengthButton
        {
            get { return m_trainStrengthButton; }
        }


        /// <summary>
        /// This property gets the train Agility button component.
        /// </summary>
        public Button TrainAgilityButton
        {
            get { return m_trainAgilityButton; }
        }


        /// <summary>
        /// This property gets the travel button component.
        /// </summary>
        public Button TravelButton
        {
            get { return m_travelButton; }
        }


        /// <summary>
        /// This property gets the return shop button component.
        /// </summary>
        public Button ReturnShopButton
        {
            get { return m_returnShopButton; }
        }


        /// <summary>
        /// This property gets the previous shop button component.
        /// </summary>
        public Button PreviousChoiceButton
        {
            get { return m_previousChoiceButton; }
        }


        /// <summary>
        /// This property gets the next shop button component.
        /// </summary>
        public Button NextChoiceButton
        {
            get { return m_nextChoiceButton; }
        }


        /// <summary>
        /// This property gets the previous weapon subtype button, shop canvas child 6.
        /// </summary>
        public Button PreviousSubTypeWeaponButton
        {
            get { return m_previousChoiceSubTypeWeaponButton; }
        }


        /// <summary>
        /// This property gets the next weapon subtype button, shop canvas child 7.
        /// </summary>
        public Button NextSubTypeWeaponButton
        {
            get { return m_nextChoiceSubTypeWeaponButton; }
        }


        /// <summary>
        /// This property gets the buy button component.
        /// </summary>
        public Button BuyButton
        {
            get { return m_buyButton; }
        }


        /// <summary>
        /// This property gets the equip button component.
        /// </summary>
        public Button EquipButton
        {
            get { return m_equipButton; }
        }


        /// <summary>
        /// This property gets the unequip button component.
        /// </summary>
        public Button UnEquipButton
        {
            get { return m_unEquipButton; }
        }


        /// <summary>
        /// This property gets the upgrade substat button component.
        /// </summary>
        public Button UpgradeButton
        {
            get { return m_upgradeButton;  }
        }


        /// <summary>
        /// This property gets the try upgrade button component.
        /// </summary>
        public Button TryUpgradeButton
        {
            get { return m_tryUpgradeButton; }
        }


        /// <summary>
        /// This property gets and sets the block button component.
        /// </summary> 
        public Button BlockButton
        {
            // The setter replaces only this stored reference. The button found in Initialize stays
            // in the scene unchanged.
            get { return m_blockButton; }
            set { m_blockButton = value; }
        }


        /// <summary>
        /// This property gets and sets the attack 1 button component.
        /// </summary> 
        public Button Attack1Button
        {
            get { return m_attack1Button; }
            set { m_attack1Button = value; }
        }


        /// <summary>
        /// This property gets and sets the attack 2 button component.
        /// </summary> 
        public Button Attack2Button
        {
            get { return m_attack2Button; }
            set { m_attack2Button = value; }
        }


        /// <summary>
        /// This property gets and sets the special attack button component.
        /// </summary> 
        public Button SpecialAttackButton
        {
            get { return m_specialAttackButton; }
            set { m_specialAttackButton = value; }
        }


        /// <summary>
        /// This property gets the buy health potions button component.
        /// </summary>
        public Button BuyHealthPotionsButton
        {
            get { return m_buyHealthPotionsButton; }
        }


        /// <summary>
        /// This property gets the buy stamina potions button component.
        /// </summary>
        public Button BuyStaminaPotionsButton
        {
            get { return m_buyStaminaPotionsButton; }
        }


        /// <summary>
        /// This property gets the health potion button component.
        /// </summary>
        public Button HealthPotionButton
        {
            get { return m_healthPotionButton; }
        }


        /// <summary>
        /// This property gets the stamina potion button component.
        /// </summary>
        public Button StaminaPotionButton
        {
            get { return m_staminaPotionButton; }
        }


        /// <summary>
        /// This property gets the options button component.
        /// </summary>
        public Button OptionsButton
        {
            get { return m_optionsButton; }
        }


        /// <summary>
        /// This property gets the customization component
        /// </summary>
        public Button CustomizationButton
        {
            get { return m_customizationButton; }
        }


        /// <summary>
        /// This property gets the clear paint button component.
        /// </summary>
        public Button ClearPaintButton
        {
            get { return m_clearPaintButton; }
        }


        /// <summary>
        /// This property gets the undo paint button component.
        /// </summary>
        public Button UndoPaintButton
        {
            get { return m_undoPaintButton; }
        }


        /// <summary>
        /// This property gets the return costomization button component.
        /// </summary>
        public Button ReturnCustomizationButton
        {
            get { return m_returnCustomizationButton; }
        }


        /// <summary>
        /// This property gets the reward ad button component.
        /// </summary>
        public Button RewardAdButton
        {
            get { return m_rewardAdButton; }
        }


        /// <summary>
        /// This property gets the play button component.
        /// </summary>
        public Button PlayButton
        {
            get { return m_playButton; }
        }


        /// <summary>
        /// This property gets the  critical chance button component.
        /// </summary>
        public Button CriticalChanceButton
        {
            get { return m_criticalChanceButton;  }
        }


        /// <summary>
        /// This property gets the  life steal button component.
        /// </summary>
        public Button LifeStealButton
        {
            get { return m_lifeStealButton; }
        }


        /// <summary>
        /// This property gets the  stab bonus button component.
        /// </summary>
        public Button StabBonusButton
        {
            get { return m_stabBonusButton;  }
        }


        /// <summary>
        /// This property gets the  slash bonus button component.
        /// </summary>
        public Button SlashBonusButton
        {
            get { return m_slashBonusButton; }
        }


        /// <summary>
        /// This property gets the  dodge chance button component.
        /// </summary>
        public Button DodgeChanceButton
        {
            get { return m_dodgeChanceButton; }
        }


        /// <summary>
        /// This property gets the  thorn damage button component.
        /// </summary>
        public Button ThornDamageButton
        {
            get { return m_thornDamageButton; }
        }


        /// <summary>
        /// This property gets the  armor bonus damage button component.
        /// </summary>
        public Button ArmorBonusDamageButton
        {
            get { return m_armorBonusDamageButton; }
        }


        /// <summary>
        /// This property gets the  half life bonus damage button component.
        /// </summary>
        public Button HalfLifeBonusDamageButton
        {
            get { return m_halfLifeBonusDamageButton; }
        }


        /// <summary>
        /// This property gets the  stab upgrade button component.
        /// </summary>
        public Button StabUpgradeButton
        {
            get { return m_stabUpgradeButton; }
        }


        /// <summary>
        /// This property gets the  slash thrown upgrade button component.
        /// </summary>
        public Button SlashThrowUpgradeButton
        {
            get { return m_slashThrowUpgradeButton; }
        }


        /// <summary>
        /// This property gets the  special upgrade button component.
        /// </summary>
        public Button SpecialUpgradeButton
        {
            get { return m_specialUpgradeButton; }
        }


        /// <summary>
        /// This property gets the help button component.
        /// </summary>
        public Button HelpButton
        {
            get { return m_helpButton; }
        }


        /// <summary>
        /// This property gets the previous achievement page button component.
        /// </summary>
        public Button PreviousAchievementPage
        {
            get { return m_previousAchievementPage; }
        }


        /// <summary>
        /// This property gets the next achievement page button component.
        /// </summary>
        public Button NextAchievementPage
        {
            get { return m_nextAchievementPage; }
        }


        /// <summary>
        /// This property gets the close clear stats button component.
        /// </summary>
        public Button ClearStatsCloseButton
        {
            get { return m_clearStatsCloseButton; }
        }


        /// <summary>
        /// This property gets the yes clear stats button component.
        /// </summary>
        public Button ClearStatsYesButton
        {
            get { return m_clearStatsYesButton; }
        }


        /// <summary>
        /// This property gets the no clear stats button component.
        /// </summary>
        public Button ClearStatsNoButton
        {
            get { return m_clearStatsNoButton; }
        }


        /// <summary>
        /// This property gets the shop buttons category list.
        /// </summary>
        public List<Button> ShopCategoryButtons
        {
            get { return m_shopCategoryButtons; }
        }


        /// <summary>
        /// This property gets the skin colors buttons category list.
        /// </summary>
        public List<Button> SkinColorsButtons
        {
            // This list holds one entry per child of the skin colours menu's child 1, in child
            // order. It may contain nulls and may be empty.
            get { return m_skinColorsButtons;  }
        }


        /// <summary>
        /// This property gets the tutorial buttons for the tutorial panel.
        /// </summary>
        public List<Button> TutorialPanelButtons
        {
            // The five tutorial buttons in order: yes, no, close, previous and next.
            get { return m_tutorialPanelButtons; }
        }
        #endregion Buttons


        #region Toggles
        /// <summary>
        /// This property gets the sound toggle component.
        /// </summary>
        public Toggle SoundToggle
        {
            get { return m_soundToggle;}
        }


        /// <summary>
        /// This property gets the music toggle component.
        /// </summary>
        public Toggle MusicToggle
        {
            get { return m_musicToggle; }
        }


        /// <summary>
        /// This property gets the view toggle component.
        /// </summary>
        public Toggle ViewToggle
        {
            get { return m_viewToggle;}
        }


        /// <summary>
        /// This property gets the auto target toggle component.
        /// </summary>
        public Toggle AutoTargetToggle
        {
            get { return m_autoTargetToggle; }
        }
        #endregion Toggles


        #region Colors
        /// <summary>
        /// This property gets the tournament text color.
        /// </summary>
        public Color TournamentTextColor
        {
            // This is the colour captured during Initialize, not the text's current colour.
            get { return m_tournamentTextColor; }
        }


        /// <summary>
        /// This property gets the tournament image color.
        /// </summary>
        public Color TournamentImageColor
        {
            get { return m_tournamentImageColor; }
        }


        /// <summary>
        /// This property gets the champion name text color.
        /// </summary>
        public Color ChampionNameColor
        {
            get { return m_championNameColor; }
        }


        /// <summary>
        /// This property gets the champion reward text color.
        /// </summary>
        public Color ChampionRewardColor
        {
            get { return m_championRewardColor; }
        }


        /// <summary>
        /// This property gets the champion reward image color.
        /// </summary>
        public Color ChampionRewardImageColor
        {
            get { return m_championRewardImageColor; }
        }
        #endregion Colors


        #region Sounds
        /// <summary>
        /// This gets the armor break sound.
        /// </summary>
        public AudioClip ArmorBreakSound
        {
            get { return m_armorBreakSound; }
        }


        /// <summary>
        /// This gets the armor hit sound.
        /// </summary>
        public AudioClip ArmorHitSound
        {
            get { return m_armorHitSound; }
        }


        /// <summary>
        /// This gets the blocking sound.
        /// </summary>
        public AudioClip BlockingSound
        {
            get { return m_blockingSound; }
        }


        /// <summary>
        /// This gets the hit left sound.
        /// </summary>
        public AudioClip HitLeftSound
        {
            get { return m_hitLeftSound; }
        }


        /// <summary>
        /// This gets the hit right sound.
        /// </summary>
        public AudioClip HitRightSound
        {
            get { return m_hitRightSound; }
        }


        /// <summary>
        /// This gets the hit back sound.
        /// </summary>
        public AudioClip HitBackSound
        {
            get { return m_hitBackSound; }
        }


        /// <summary>
        /// This gets the dying Sound.
        /// </summary>
        public AudioClip DyingSound
        {
            get { return m_dyingSound; }
        }


        /// <summary>
        /// This gets the drinking potion sound.
        /// </summary>
        public AudioClip DrinkingPotionSound
        {
            get { return m_drinkPotionSound; }
        }


        /// <summary>
        /// This gets the stab throwing hook sound.
        /// </summary>
        public AudioClip StabThrowHookSound
        {
            get { return m_stabThrowHookSound; }
        }


        /// <summary>
        /// This gets the defeat sound.
        /// </summary>
        public AudioClip DefeatSound
        {
            get { return m_defeatSound; }
        }


        /// <summary>
        /// This gets the victory sound.
        /// </summary>
        public AudioClip VictorySound
        {
            get { return m_victorySound; }
        }


        /// <summary>
        /// This gets the door open sound sound.
        /// </summary>
        public AudioClip DoorOpenSound
        {
            get { return m_doorOpenSound; }
        }


        /// <summary>
        /// This gets the running sound.
        /// </summary>
        public AudioClip RunningSound
        {
            get { return m_runningSound; }
        }


        /// <summary>
        /// This gets the slash sound.
        /// </summary>
        public AudioClip SlashSound
        {
            get { return m_slashSound; }
        }


        /// <summary>
        /// This gets the buying sound.
        /// </summary>
        public AudioClip BuyingSound
        {
            get { return m_buyingSound; }
        }


        /// <summary>
        /// This gets the town and main menu music.
        /// </summary>
        public AudioClip TownMainMenuMusic
        {
            get { return m_townMainMenuMusic; }
        }


        /// <summary>
        /// This gets the combat music.
        /// </summary>
        public AudioClip CombatMusic
        {
            get { return m_combatMusic; }
        }


        /// <summary>
        /// This gets the Drumroll sound .
        /// </summary>
        public AudioClip DrumrollSound
        {
            get { return m_drumrollSound; }
        }

        /// <summary>
        /// This gets the button press sound.
        /// </summary>
        public AudioClip ButtonPressSound
        {
            get { return m_buttonPressSound; }
        }


        /// <summary>
        /// This gets the rapid brake sound .
        /// </summary>
        public AudioClip RapidBrakingSound
        {
            get { return m_rapidBrakingSound; }
        }

        /// <summary>
        /// This gets the anvil audio source component .
        /// </summary>
        public AudioSource AnvilAudioSource
        {
            // This is the AudioSource itself, unlike the sound properties above, which return
            // clips captured once during Initialize.
            get { return m_anvilAudioSource; }
        }

        /// <summary>
        /// This gets the music audio source component.
        /// </summary>
        public AudioSource MusicAudioSource
        {
            get { return m_musicAudioSource; }
        }
        #endregion Sounds
    }
}
