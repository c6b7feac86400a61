using GladiatorGame.AI;
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using GladiatorGame.Others;
using StandIn;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Gladiator.Tests
{
    public class CombatTests
    {
        [Fact]
        public void NormalFightCountsDownFightsThreeWavesAndPaysTheWin()
        {
            ObjectList l_list = BootInTown(null);

            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Assert.False(l_list.BattleMenuImage.gameObject.activeInHierarchy);
            Assert.True(l_list.MainManager.CombatIsStarting);
            Assert.True(l_list.Arenas[0].activeInHierarchy);
            Assert.False(l_list.Cities[0].activeInHierarchy);
            Assert.Equal("6", l_list.FightTimerCountdownText.text);
            Host.RunFor(3.0f);
            Assert.Equal("3", l_list.FightTimerCountdownText.text);
            Host.RunFor(3.0f);
            Assert.True(l_list.MainManager.CombatIsOn);
            Assert.Equal("FIGHT!", l_list.FightTimerCountdownText.text);
            Assert.Equal(new[] { 1, 1, 1 }, WaveSizes(l_list));

            WinWaves(l_list);
            Assert.Equal(1, l_list.MainManager.CombatWonCity1);
            Assert.Equal(100, l_list.MainManager.GoldAmount);
            Assert.Equal("100", l_list.GoldGainedText.text);
            Assert.True(l_list.VictoryBanner.gameObject.activeSelf);
            Assert.StartsWith("Experience Gained: 75", l_list.ExpGainedText.text);
            Host.RunFor(2.2f);
            Assert.True(l_list.CombatOverMenuImage.gameObject.activeInHierarchy);
            Assert.True(l_list.Cities[0].activeInHierarchy);
            Assert.False(l_list.Arenas[0].activeInHierarchy);
            // The kills' EXP levelled the hero up during the fight; the training panel opens after the win.
            Assert.True(l_list.TrainingMenuImage.gameObject.activeInHierarchy);
        }

        [Fact]
        public void FreeForAllSetsNineElitesLooseAtOnceAndEndsWhenAllFall()
        {
            ObjectList l_list = BootInTown(null);

            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("FreeForAll");
            Host.RunFor(6.0f);
            Assert.Equal(new[] { 9, 0, 0 }, WaveSizes(l_list));
            Assert.All(l_list.CombatManager.Wave1Mobs, l_mob => Assert.True(l_mob.activeInHierarchy));
            // The elites ask whether their target is an elite; the hero is not one, and stands once among the survivors.
            Assert.Equal(new[] { l_list.Player }.Concat(l_list.CombatManager.Wave1Mobs), l_list.CombatManager.FreeForAllSurvivors);

            WinWaves(l_list);
            Assert.Equal(1, l_list.MainManager.CombatWonCity1);
            Assert.Equal(100, l_list.MainManager.GoldAmount);
        }

        [Fact]
        public void TournamentFightsTwoSemiChampionsThenTheChampionForNoGold()
        {
            ObjectList l_list = BootInTown(l_info => l_info.m_playerCombatWonCity1 = 10);

            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("Tournament");
            Host.RunFor(6.0f);
            Assert.Equal(new[] { "BoomerangChampion", "HookChampion", "GroundSmashChampion" }, l_list.CombatManager.Wave1Mobs.Concat(l_list.CombatManager.Wave2Mobs).Concat(l_list.CombatManager.LastWaveMobs).Select(l_mob => l_mob.name));

            WinWaves(l_list);
            Assert.Equal(1, l_list.MainManager.FirstTournamentWins);
            Assert.Equal(10, l_list.MainManager.CombatWonCity1);
            Assert.Equal(0, l_list.MainManager.GoldAmount);
        }

        [Fact]
        public void ChampionFightPaysFiveHundredAndTwentyFivePerEarlierChampionWin()
        {
            ObjectList l_list = BootInTown(l_info =>
            {
                l_info.m_playerCombatWonCity1 = 10;
                l_info.m_firstTournamentWins = 1;
                l_info.m_firstCityChampionWins = 2;
            });

            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("Champion");
            Host.RunFor(6.0f);
            Assert.Equal("GroundSmashChampion", l_list.CombatManager.Wave1Mobs.Single().name);

            WinWaves(l_list);
            Assert.Equal(3, l_list.MainManager.FirstCityChampionWins);
            // (500 + 2 * 25) gold, doubled for full health.
            Assert.Equal(1100, l_list.MainManager.GoldAmount);
        }

        [Fact]
        public void BlacksmithChallengeBringsOneGladiatorPerKillAndMakesTheWeaponEpic()
        {
            ObjectList l_list = BootInTown(null);
            // The blacksmith offers the challenge for the hero's sword once it is of quality 2.
            l_list.Character.WeaponCollider.SendMessage("UpdateWeaponQuality", 2);
            l_list.ShopManager.SelectedCategoryOptions(3);
            l_list.ShopManager.ShowUpgradeInfo();
            Assert.Equal(4, l_list.ShopManager.BlacksmithChallengeKills);

            // The shop starts the fight as its PrepareChallengeFight does.
            l_list.MainManager.RequestCombat("BlacksmithChallenge");
            Host.RunFor(6.0f);
            Assert.Equal("Time Left: 45 seconds", l_list.BlacksmithChallengeTimerText.text);
            Assert.Equal(new[] { 0, 0, 4 }, WaveSizes(l_list));
            Assert.Single(l_list.CombatManager.LastWaveMobs, l_mob => l_mob.activeInHierarchy);
            // A quarter of the new hero's vitality 4 is kept at 4, the least that gives hit points.
            Assert.Equal(80, l_list.CombatManager.LastWaveMobs[0].GetComponent<BaseGladiator>().TotalHitPoints);

            WinWaves(l_list);
            Assert.Equal(1, l_list.MainManager.BlacksmithChallengeWins);
            Assert.Equal("4/4", l_list.BlacksmithChallengeKillAmountText.text);
            Assert.Equal(3, l_list.Character.WeaponCollider.GetComponent<Weapon>().WeaponQuality);
            Assert.Equal(0, l_list.MainManager.GoldAmount);
        }

        // The last gladiator has come but still stands when the time runs out: the challenge is lost.
        [Fact]
        public void BlacksmithChallengeIsLostWhenTheTimeRunsOutBeforeTheLastKill()
        {
            ObjectList l_list = BootInTown(null);
            StartBlacksmithChallenge(l_list);
            Host.RunFor(6.0f);
            for (int i = 0; i < 3; i++)
            {
                Kill(l_list.CombatManager.LastWaveMobs[i]);
                Host.RunFor(2.1f);
            }
            Assert.Equal("3/4", l_list.BlacksmithChallengeKillAmountText.text);
            Assert.True(l_list.CombatManager.LastWaveMobs[3].activeInHierarchy);

            Host.RunFor(40.0f);
            Assert.False(l_list.MainManager.CombatIsOn);
            Assert.True(l_list.DefeatBanner.gameObject.activeSelf);
            Assert.Equal(0, l_list.MainManager.BlacksmithChallengeWins);
        }

        // The last enemy falls, and the options are opened before its death ends the fight: the next fight is not paused.
        [Fact]
        public void AFightThatEndsWithTheOptionsOpenLeavesTheNextOneUnpaused()
        {
            ObjectList l_list = BootInTown(null);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(6.0f);
            for (int i = 0; i < 3; i++)
            {
                GameObject l_mob = l_list.CombatManager.Wave1Mobs.Concat(l_list.CombatManager.Wave2Mobs).Concat(l_list.CombatManager.LastWaveMobs).First(l_enemy => l_enemy.activeInHierarchy);
                Kill(l_mob);
                if (i == 2)
                {
                    l_list.MainManager.OptionsMenu();
                    Assert.True(l_list.MainManager.CombatIsPaused);
                }
                Host.RunFor(2.5f);
            }
            Assert.False(l_list.MainManager.CombatIsOn);
            l_list.MainManager.OptionsMenu();
            l_list.MainManager.CloseCombatOverMenu();

            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(6.0f);
            Assert.True(l_list.MainManager.CombatIsOn);
            Assert.False(l_list.MainManager.CombatIsPaused);
        }

        // A forfeited smith challenge's countdown ends with it, so it cannot end the next fight.
        [Fact]
        public void AForfeitedBlacksmithChallengeLeavesTheNextFightAlone()
        {
            ObjectList l_list = BootInTown(null);
            StartBlacksmithChallenge(l_list);
            Host.RunFor(7.0f);
            l_list.MainManager.OptionsMenu();
            l_list.MainManager.Forfeit();
            Host.RunFor(1.0f);
            l_list.MainManager.CloseCombatOverMenu();
            int l_lost = l_list.MainManager.CombatLost;

            // The challenge's 45 seconds would run out just after this fight begins.
            Host.RunFor(36.0f);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(8.0f);
            Assert.True(l_list.MainManager.CombatIsOn);
            Assert.Equal(l_lost, l_list.MainManager.CombatLost);
        }

        // Trash in the second city after six to nine wins there wears that city's first armour, not the first city's last.
        [Fact]
        public void SecondCityTrashAfterSixToNineWinsWearsThatCitysFirstArmour()
        {
            ObjectList l_list = BootInTown(l_info =>
            {
                l_info.m_playerCurrentCityLocation = (int)e_CITIES.CITY2;
                l_info.m_playerCombatWonCity2 = 7;
                l_info.m_firstTournamentWins = 1;
            }, p_root =>
            {
                // The rest of the first city's gear, then the second city's: its first armour and helmet (the fifth of
                // each) and its swords and maces.
                BuildScene(p_root);
                for (int i = 4; i <= 5; i++)
                {
                    GameBoot.MakeArmor(GameBoot.EquipmentParent(p_root), "Armor " + i, e_ARMORTYPE.ARMOR, e_ARMORTIER.Set01, i / 5 + 1);
                }
                for (int i = 2; i <= 5; i++)
                {
                    GameBoot.MakeArmor(GameBoot.EquipmentParent(p_root), "Helmet " + i, e_ARMORTYPE.HELMET, e_ARMORTIER.Set01, i / 5 + 1);
                }
                for (int i = 3; i <= 4; i++)
                {
                    GameBoot.MakeWeapon(GameBoot.EquipmentParent(p_root), "Sword " + i, e_WEAPONSUBTYPE.SWORD, 2);
                    GameBoot.MakeWeapon(GameBoot.EquipmentParent(p_root), "Mace " + i, e_WEAPONSUBTYPE.BLUNT, 2);
                }
            });
            // With seed 1 the trash's rolls give them a helmet and two armours.
            UnityEngine.Random.InitState(1);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(6.0f);

            GameObject[] l_mobs = l_list.CombatManager.Wave1Mobs.Concat(l_list.CombatManager.Wave2Mobs).Concat(l_list.CombatManager.LastWaveMobs).ToArray();
            string[] l_worn = l_mobs.SelectMany(l_mob => new[] { l_mob.transform.GetChild(0).GetChild(1), l_mob.transform.GetChild(0).GetChild(0).GetChild(1) })
                .SelectMany(l_slot => Enumerable.Range(0, l_slot.childCount).Select(i => l_slot.GetChild(i).name)).ToArray();
            Assert.Equal(new[] { "Helmet 5(Clone)", "Armor 5(Clone)", "Armor 5(Clone)" }, l_worn);
        }

        // The spawn probe is read a physics step after it moves, and its spot stays taken until all that stood on it leave.
        [Fact]
        public void SpawningWaitsUntilEverythingHasLeftTheSpot()
        {
            ObjectList l_list = BootInTown(null);
            // The scene's probe is a trigger on a body, away from the zones until a spawn moves it.
            l_list.CheckSpawn.GetComponent<Rigidbody>().isKinematic = true;
            l_list.CheckSpawn.GetComponent<Collider>().isTrigger = true;
            l_list.CheckSpawn.transform.position = new Vector3(100.0f, 0.0f, 0.0f);
            l_list.Player.transform.position = new Vector3(50.0f, 0.0f, 0.0f);
            // The first wave's zone is a box of its own that the probe's collisions leave out.
            l_list.Wave1SpawnZone.transform.position = new Vector3(0.0f, 0.0f, 300.0f);
            l_list.Wave1SpawnZone.enabled = false;
            GameObject[] l_blocks = { new GameObject("Block"), new GameObject("Block") };
            foreach (GameObject l_block in l_blocks)
            {
                l_block.AddComponent<Collider>().size = new Vector3(3.0f, 3.0f, 3.0f);
                l_block.transform.position = l_list.Wave1SpawnZone.bounds.center;
            }
            GameObject l_mob = new GameObject("Mob");
            l_mob.SetActive(false);
            Host.Frame();

            l_list.SpawnManager.StartCoroutine(l_list.SpawnManager.SpawnEntitiesInZones(new List<GameObject> { l_mob }, e_SPAWNTYPE.MOB, 1));
            Host.RunFor(0.5f);
            Assert.False(l_mob.activeSelf);
            l_blocks[0].transform.position = new Vector3(-100.0f, 0.0f, 0.0f);
            Host.RunFor(0.5f);
            Assert.False(l_mob.activeSelf);
            l_blocks[1].transform.position = new Vector3(-100.0f, 0.0f, 0.0f);
            Host.RunFor(0.5f);
            Assert.True(l_mob.activeSelf);
        }

        [Fact]
        public void TutorialFightFromTheOfferCompletesTheTutorialForFlatFiftyGold()
        {
            ObjectList l_list = BootInTown(l_info => l_info.m_tutorialCompletionState = 0);
            Host.RunFor(1.0f);
            Assert.StartsWith("Will you take part in the tutorial", l_list.TutorialText.text);

            l_list.MainManager.RequestCombat("Tutorial");
            Host.RunFor(6.0f);
            Assert.Equal(new[] { 1, 1, 2 }, WaveSizes(l_list));

            WinWaves(l_list);
            Assert.Equal(1, l_list.MainManager.TutorialCompletionState);
            Assert.Equal(0, l_list.MainManager.CombatWonCity1);
            Assert.Equal(100, l_list.MainManager.GoldAmount);
            Assert.StartsWith("You completed the combat tutorial!", l_list.TutorialText.text);
        }

        [Theory]
        [InlineData("NormalCombat", 0, 1000, 1)]
        [InlineData("Tournament", 10, 500, 0)]
        public void ForfeitLosesTheFightWithoutExpAndFinesATournament(string p_fight, int p_wins, int p_goldLeft, int p_losses)
        {
            ObjectList l_list = BootInTown(l_info =>
            {
                l_info.m_playerCombatWonCity1 = p_wins;
                l_info.m_playerGoldAmount = 1000;
            });
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat(p_fight);
            Host.RunFor(6.0f);

            l_list.MainManager.OptionsMenu();
            Assert.True(l_list.MainManager.CombatIsPaused);
            Assert.Equal("Forfeit", l_list.MainMenuOptionsText.text);
            l_list.MainManager.Forfeit();
            Assert.False(l_list.MainManager.CombatIsOn);
            Assert.True(l_list.DefeatBanner.gameObject.activeSelf);
            Assert.Equal("Experience Gained: 0", l_list.ExpGainedText.text);
            Assert.Equal(0, l_list.MainManager.CurrentEXPGained);
            Assert.Equal(p_goldLeft, l_list.MainManager.GoldAmount);
            Assert.Equal(p_losses, l_list.MainManager.CombatLost);
            Host.RunFor(1.0f);
            Assert.Empty(l_list.CombatManager.Wave1Mobs);
        }

        [Theory]
        [InlineData("NormalCombat")]
        [InlineData("FreeForAll")]
        public void DyingLosesTheFightForNoGoldAndAQuarterOfTheWinExp(string p_fight)
        {
            ObjectList l_list = BootInTown(null);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat(p_fight);
            Host.RunFor(6.0f);

            HitPlayer(l_list, 100000);
            Host.RunFor(2.1f);
            Assert.False(l_list.MainManager.CombatIsOn);
            Assert.True(l_list.DefeatBanner.gameObject.activeSelf);
            Assert.Equal(1, l_list.MainManager.CombatLost);
            Assert.Equal("0", l_list.GoldGainedText.text);
            Assert.Equal(0, l_list.MainManager.GoldAmount);
            // A quarter of the win's 75, truncated.
            Assert.Equal(18, l_list.MainManager.CurrentEXPGained);
        }

        // A win's gold is doubled at full health, times 1.5 from 75 %, times 1.25 above 49 %.
        [Theory]
        [InlineData(100, 100)]
        [InlineData(80, 75)]
        [InlineData(60, 62)]
        [InlineData(40, 50)]
        public void AWinPaysMoreGoldTheMoreHealthIsLeft(int p_percentLeft, int p_gold)
        {
            ObjectList l_list = BootInTown(null);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(6.0f);

            HitPlayer(l_list, l_list.Character.TotalHitPoints * (100 - p_percentLeft) / 100);
            WinWaves(l_list);
            Assert.Equal(p_gold, l_list.MainManager.GoldAmount);
        }

        // Level L needs 25 * L * (L + 1) EXP, the rest carries over, each level gives 1 talent and 4 stat points; no EXP out of a fight.
        [Theory]
        [InlineData(49, 1, 49, 50, 0, 0)]
        [InlineData(50, 2, 0, 150, 1, 4)]
        [InlineData(520, 4, 20, 500, 3, 12)]
        public void ExpLevelsUpByTwentyFiveTimesLevelTimesNextLevel(int p_exp, int p_level, int p_expLeft, int p_expRequired, int p_talents, int p_stats)
        {
            ObjectList l_list = BootInTown(null);
            l_list.MainManager.ExpGainedEvent(p_exp);
            Assert.Equal(0, l_list.MainManager.CurrentEXPGained);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(6.0f);

            l_list.MainManager.ExpGainedEvent(p_exp);
            Assert.Equal(p_level, l_list.MainManager.CurrentLevel);
            Assert.Equal(p_expLeft, l_list.MainManager.CurrentEXPGained);
            Assert.Equal(p_expRequired, l_list.MainManager.EXPRequiredToLevel);
            Assert.Equal(p_talents, l_list.MainManager.TalentPointsAvailable);
            Assert.Equal(p_stats, l_list.MainManager.StatsPointsAvailable);
            Assert.Equal("Level " + p_level, l_list.LevelText.text);
        }

        // DeactivateEntity used to test BaseGladiator first, which an elite also is, so an elite gave 25 x level instead of 50.
        [Theory]
        [InlineData("NormalCombat", 50)]
        [InlineData("FreeForAll", 100)]
        public void AKilledGladiatorGivesTwentyFiveAndAnEliteFiftyExpPerLevel(string p_fight, int p_exp)
        {
            ObjectList l_list = BootInTown(l_info =>
            {
                l_info.m_currentLevel = 3;
                l_info.m_expRequiredToLevel = 300;
            });
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat(p_fight);
            Host.RunFor(6.0f);

            // A hero without wins in the first city meets level 2 enemies: 8 stat points over 4.
            BaseGladiator l_enemy = l_list.CombatManager.Wave1Mobs[0].GetComponent<BaseGladiator>();
            Assert.Equal(8, l_enemy.Vitality + l_enemy.Strength + l_enemy.Agility);
            Kill(l_enemy.gameObject);
            Assert.Equal(p_exp, l_list.MainManager.CurrentEXPGained);
        }

        // Outside a tournament the champion's timed slam comes after three seconds of the hero in range, when the champion
        // is not attacking: before the fight it is free; in the fight it smashes, then swings without a pause.
        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void ChampionSlamsAHeroThreeSecondsInRangeOnlyWhileNotAttacking(bool p_nearBeforeTheFight, bool p_slams)
        {
            ObjectList l_list = BootInTown(l_info =>
            {
                l_info.m_playerCombatWonCity1 = 10;
                l_info.m_firstTournamentWins = 1;
            });
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("Champion");
            Host.RunFor(0.5f);
            GameObject l_champion = l_list.CombatManager.Wave1Mobs.Single();
            l_list.Player.transform.position = l_champion.transform.position + (p_nearBeforeTheFight ? Vector3.zero : new Vector3(50.0f, 0.0f, 0.0f));
            Host.RunFor(5.5f);
            Assert.True(l_list.MainManager.CombatIsOn);

            l_list.Player.transform.position = l_champion.transform.position;
            Host.RunFor(4.0f);
            Assert.Equal(p_slams, l_champion.GetComponent<Animator>().GetTrigger("VerticalSlashAttack"));
        }

        // A hit in the Energy Slash boss's cooldown holds it still; once the cooldown is over it casts again.
        [Fact]
        public void EnergySlashBossHitInItsCooldownCastsAgainAfterIt()
        {
            ObjectList l_list = BootInTown(l_info =>
            {
                l_info.m_playerCurrentCityLocation = (int)e_CITIES.CITY2;
                l_info.m_playerCombatWonCity2 = 20;
                l_info.m_firstTournamentWins = 1;
            });
            GameObject l_prefabs = l_list.WavesMobPooler.m_basicGladiator.transform.parent.gameObject;
            l_list.WavesMobPooler.m_energySlashChampion = Enemy<SemiChampion>(l_prefabs, "SemiChampion", true);
            // This boss's prefab holds 15 children, and the slashes it makes follow them.
            l_list.WavesMobPooler.m_energySlashChampion.transform.GetChild(15).parent = l_prefabs.transform;
            l_list.WavesMobPooler.m_dartsChampion = Enemy<SemiChampion>(l_prefabs, "SemiChampion", true);
            l_list.WavesMobPooler.m_groundSpikeChampion = Enemy<GroundSpikeChampion>(l_prefabs, "Champion", true);
            l_list.EnergySlash.AddComponent<EnergySlash>();
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("Tournament");
            Host.RunFor(6.0f);
            GameObject l_boss = l_list.CombatManager.Wave1Mobs.Single();
            Assert.Equal("EnergySlashChampion", l_boss.name);

            // Sixty slashes beside the hero, then the cooldown: the hero steps away and hits the boss as it follows.
            l_list.Player.transform.position = l_boss.transform.position;
            Host.RunFor(20.0f);
            l_list.Player.transform.position = l_boss.transform.position + new Vector3(30.0f, 0.0f, 0.0f);
            Host.RunFor(1.0f);
            l_boss.SendMessage("TakingDamage", new int[] { 1, 0, -1, 0, 0, 0, 0 });
            Host.RunFor(4.0f);

            l_list.Player.transform.position = l_boss.transform.position;
            Host.RunFor(1.0f);
            Assert.True(l_boss.GetComponent<Animator>().GetBool("IsAttacking"));
        }

        // A defensive elite waits while four or more fight on, and steps straight back from one who comes too close.
        [Fact]
        public void DefensiveEliteStepsStraightBackFromAFighterWhoComesTooClose()
        {
            ObjectList l_list = BootInTown(null);
            l_list.MainManager.BattleMenu();
            l_list.MainManager.RequestCombat("FreeForAll");
            Host.RunFor(6.1f);
            GameObject l_elite = l_list.CombatManager.Wave1Mobs.First(l_mob => l_mob.GetComponent<NavMeshAgent>().isStopped);
            Vector3 l_spot = l_elite.transform.position;

            l_list.Player.transform.position = l_spot + new Vector3(0.0f, 0.0f, 1.8f);
            Host.RunFor(0.3f);
            Assert.Equal(l_spot.x, l_elite.transform.position.x, 3);
            Assert.True(l_elite.transform.position.z < l_spot.z);
        }

        /// <summary>
        /// Boots a new game in the scene's gear (below), gives its save p_edit's changes, boots
        /// that save and leaves the main menu for town. The hero has done the tutorial and fights
        /// in his sword alone, so that blows reach his health. The scene tags the player (enemies
        /// look for it by tag), holds the battle menu and the training panel closed and gives the
        /// pooler its enemy prefabs; the blank scene has none of that, so it is built here.
        /// </summary>
        private static ObjectList BootInTown(Action<PlayerInfo> p_edit, Action<Transform> p_buildScene = null)
        {
            GameBoot.Boot(null, 2.1f, p_buildScene ?? BuildScene);
            PlayerInfo l_save = JsonUtility.FromJson<PlayerInfo>(File.ReadAllText(GameBoot.DataPath + "/game.dat"));
            l_save.m_tutorialCompletionState = 1;
            l_save.m_playerEquippedGearStatus[0] = 0;
            l_save.m_playerEquippedGearStatus[1] = 0;
            p_edit?.Invoke(l_save);
            File.WriteAllText(GameBoot.DataPath + "/game.dat", JsonUtility.ToJson(l_save));
            ObjectList l_list = GameBoot.Boot(GameBoot.DataPath, 1.5f, p_buildScene ?? BuildScene);
            UnityEngine.Random.InitState(6);

            l_list.Player.tag = "Player";
            l_list.BattleMenuImage.gameObject.SetActive(false);
            l_list.TrainingMenuImage.gameObject.SetActive(false);
            GameObject l_prefabs = new GameObject("Prefabs");
            l_prefabs.SetActive(false);
            l_list.WavesMobPooler.m_basicGladiator = Enemy<BaseGladiator>(l_prefabs, "Trash", false);
            l_list.WavesMobPooler.m_eliteGladiator = Enemy<EliteGladiator>(l_prefabs, "Elite", false);
            l_list.WavesMobPooler.m_tutorialGladiator = Enemy<TutorialGladiator>(l_prefabs, "Trash", false);
            l_list.WavesMobPooler.m_boomerangChampion = Enemy<SemiChampion>(l_prefabs, "SemiChampion", true);
            l_list.WavesMobPooler.m_hookChampion = Enemy<SemiChampion>(l_prefabs, "SemiChampion", true);
            l_list.WavesMobPooler.m_groundSlamChampion = Enemy<GroundSmashChampion>(l_prefabs, "Champion", true);

            l_list.MainManager.MainMenu();
            l_list.MainManager.CloseCombatOverMenu();
            return l_list;
        }

        /// <summary>
        /// What the scene holds before the first frame: its gear, with a second sword and mace that
        /// elites may carry, the introduction cameras off until an introduction aims them, and ten
        /// free-for-all spawn points under the spawn manager (root child 0/0/5), 20 apart.
        /// </summary>
        private static void BuildScene(Transform p_root)
        {
            GameBoot.BuildGear(p_root);
            GameBoot.MakeWeapon(GameBoot.EquipmentParent(p_root), "Bronze Sword", e_WEAPONSUBTYPE.SWORD, 1);
            GameBoot.MakeWeapon(GameBoot.EquipmentParent(p_root), "Bronze Mace", e_WEAPONSUBTYPE.BLUNT, 1);
            p_root.GetChild(0).GetChild(6).gameObject.SetActive(false);
            p_root.GetChild(0).GetChild(7).gameObject.SetActive(false);
            for (int i = 0; i < 10; i++)
            {
                p_root.GetChild(0).GetChild(0).GetChild(5).GetChild(i).position = new Vector3(20.0f * (i + 1), 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// An enemy prefab (GameBoot.EnemyRig); a boss carries its own weapon and gear in its
        /// slots.
        /// </summary>
        private static GameObject Enemy<T>(GameObject p_prefabs, string p_tag, bool p_isBoss) where T : Component
        {
            GameObject l_enemy = GameBoot.EnemyRig(p_prefabs.transform, "Enemy");
            l_enemy.tag = p_tag;
            if (p_isBoss)
            {
                GameBoot.Part(l_enemy.transform, 2, 0, 2, 0).AddComponent<Collider>();
                GameBoot.Part(l_enemy.transform, 2, 0, 2, 0).AddComponent<AudioSource>();
                GameBoot.Part(l_enemy.transform, 2, 0, 2, 0).AddComponent<Weapon>();
                GameBoot.Part(l_enemy.transform, 1, 0, 2, 0);
                GameBoot.Part(l_enemy.transform, 0, 0, 1, 0);
                GameBoot.Part(l_enemy.transform, 0, 1, 0);
            }
            l_enemy.AddComponent<T>();
            return l_enemy;
        }

        /// <summary>
        /// Makes the hero's sword rare, so that the blacksmith offers his challenge for it, and
        /// starts the challenge as the shop's PrepareChallengeFight does.
        /// </summary>
        private static void StartBlacksmithChallenge(ObjectList p_list)
        {
            p_list.Character.WeaponCollider.SendMessage("UpdateWeaponQuality", 2);
            p_list.ShopManager.SelectedCategoryOptions(3);
            p_list.ShopManager.ShowUpgradeInfo();
            p_list.MainManager.RequestCombat("BlacksmithChallenge");
        }

        private static int[] WaveSizes(ObjectList p_list)
        {
            return new[] { p_list.CombatManager.Wave1Mobs.Count, p_list.CombatManager.Wave2Mobs.Count, p_list.CombatManager.LastWaveMobs.Count };
        }

        /// <summary>
        /// Kills each enemy as soon as it stands in the arena, until the fight is over.
        /// </summary>
        private static void WinWaves(ObjectList p_list)
        {
            for (int i = 0; i < 3000 && p_list.MainManager.CombatIsOn; i++)
            {
                foreach (GameObject l_mob in p_list.CombatManager.Wave1Mobs.Concat(p_list.CombatManager.Wave2Mobs).Concat(p_list.CombatManager.LastWaveMobs).ToList())
                {
                    if (l_mob && l_mob.activeInHierarchy && l_mob.GetComponent<Animator>().GetBool("IsAlive"))
                    {
                        Kill(l_mob);
                    }
                }
                Host.Frame();
            }
        }

        /// <summary>
        /// Blows from the player (attack info: damage, type, attacker -1, side, strength, facing,
        /// critical) until p_mob falls; worn armour takes a blow each.
        /// </summary>
        private static void Kill(GameObject p_mob)
        {
            for (int i = 0; i < 4 && p_mob.GetComponent<Animator>().GetBool("IsAlive"); i++)
            {
                p_mob.SendMessage("TakingDamage", new int[] { 100000, 0, -1, 0, 4, 0, 0 });
            }
        }

        /// <summary>
        /// A front blow of p_damage on the player's body, as an enemy weapon delivers it.
        /// </summary>
        private static void HitPlayer(ObjectList p_list, int p_damage)
        {
            p_list.Player.SendMessage("TakingDamage", new int[] { p_damage, 0, 0, 0, 0, 0, 0 });
        }
    }
}
