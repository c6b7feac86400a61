/*
 * Tests of the damage paths for the player and enemy gladiators. Each test boots a fresh scene
 * with an armed player, sends the game's messages to its components, then checks hit points,
 * stamina, UI text, animator triggers and sounds. The messages are "TakingDamage",
 * "DamageForNextAttack", "ThornDamage", "UpgradeTalent" and "UpdateWeaponQuality". The helpers
 * build what the game code reads by child index: enemy rigs, equipment items with private
 * serialized fields set by reflection, and the seven-slot int array that carries a hit. Where a
 * roll matters, the test seeds UnityEngine.Random just before the call it checks, so the expected
 * numbers depend on that order.
 */
using GladiatorGame.AI;
using GladiatorGame.Character;
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Gladiator.Tests
{
    public class DamageTests
    {
        [Fact]
        public void HitOnThePlayerTakesHealthAndStaminaAndFlinchesFromItsSide()
        {
            // The expected values across these tests assume the armed player starts at 80 hit
            // points, as the 80 - p_damage assertions show.
            ObjectList l_list = BootArmed();

            l_list.Character.SendMessage("TakingDamage", Hit(20, (int)IMPACTSIDE.BACK));
            // The health text is only checked after a frame has run; 60 of 80 hit points gives the
            // "75%".
            Host.Frame();

            Assert.Equal(60, l_list.Character.CurrentHitPoints);
            Assert.Equal(64f, l_list.Character.CurrentStamina);
            Assert.Equal("75%", l_list.PlayerHealthPercentageText.text);
            Assert.True(l_list.Character.Anim.GetTrigger("HitFromBack"));
            Assert.True(l_list.Character.AudioSource.isPlaying);
        }

        [Theory]
        [InlineData(2, 20)]
        [InlineData(3, 10)]
        public void HitOnAWeakerBodyPartOfThePlayerIsReduced(int p_bodyPart, int p_damage)
        {
            // The damage slot stays at 40 and only the body-part slot changes, so part 2 leaving
            // 60 and part 3 leaving 70 means the hit is halved or quartered.
            ObjectList l_list = BootArmed();
            int[] l_hit = Hit(40);
            l_hit[(int)ATTACKINFO.BODYPARTHIT] = p_bodyPart;

            l_list.Character.SendMessage("TakingDamage", l_hit);

            Assert.Equal(80 - p_damage, l_list.Character.CurrentHitPoints);
        }

        // Two dodge talents give a chance of 4: seed 14 rolls 4 (dodged, the test is <=), seed 16 rolls 8.
        [Theory]
        [InlineData(14, 80)]
        [InlineData(16, 60)]
        public void PlayerDodgesWhenTheRollIsWithinTheDodgeChance(int p_seed, int p_hitPoints)
        {
            ObjectList l_list = BootArmed();
            l_list.Character.SendMessage("UpgradeTalent", (int)TRAININGTALENTS.DODGECHANCE);
            l_list.Character.SendMessage("UpgradeTalent", (int)TRAININGTALENTS.DODGECHANCE);

            // Seeding after both talent upgrades makes the dodge roll inside TakingDamage the one
            // the seed decides.
            UnityEngine.Random.InitState(p_seed);
            l_list.Character.SendMessage("TakingDamage", Hit(20));

            Assert.Equal(p_hitPoints, l_list.Character.CurrentHitPoints);
        }

        [Theory]
        [InlineData((int)IMPACTSIDE.LEFT, 80)]
        [InlineData((int)IMPACTSIDE.BACK, 60)]
        public void BlockingPlayerShieldTakesHitsExceptFromTheBack(int p_side, int p_hitPoints)
        {
            ObjectList l_list = BootArmed();
            // The shield goes under the player's child path 1/0/2, the same path EnemyRig uses for
            // an enemy's shield.
            Transform l_shieldHand = l_list.Character.transform.GetChild(1).GetChild(0).GetChild(2);
            Item<Armor>(l_shieldHand, "Shield", "m_armorType", e_ARMORTYPE.SHIELD, "m_cityUnlock", 1);
            Host.Frame();
            // The shield has to exist for a frame before UpdateWeaponReferences runs, the same
            // order HoldSword uses for the sword, so the character can find the new shield.
            l_list.Character.UpdateWeaponReferences();
            l_list.Character.OnPointerDownBlockButton();

            l_list.Character.SendMessage("TakingDamage", Hit(20, p_side));

            Assert.Equal(p_hitPoints, l_list.Character.CurrentHitPoints);
            // With a side other than the back, the hit lands on the shield and hit points stay at
            // 80; from the back it gets through and no blocking trigger fires.
            Assert.Equal(p_side != (int)IMPACTSIDE.BACK, l_list.Character.Anim.GetTrigger("HitWhileBlocking"));
        }

        // Durability is 160 x 1.5 (helmet) or 1.75 (armor) x tier 1 x city 1 x 2: 480 and 560, and a piece breaks below 1; the test builds both pieces.
        [Fact]
        public void PlayerHelmetThenBackArmorTakeTheHitsUntilEachBreaks()
        {
            ObjectList l_list = BootArmed();
            Transform l_body = l_list.Character.transform.GetChild((int)BODYPARTS.FULLBODY);
            Armor l_helmet = Item<Armor>(l_body.GetChild(0).GetChild((int)BODYPARTS.HELMETPLACEMENT), "Helmet", "m_armorType", e_ARMORTYPE.HELMET, "m_cityUnlock", 1);
            Armor l_armor = Item<Armor>(l_body.GetChild((int)BODYPARTS.BACKPLACEMENT), "Armor", "m_armorType", e_ARMORTYPE.ARMOR, "m_cityUnlock", 1);
            Host.Frame();

            // 479 of the helmet's 480 leaves it at 1, which is not below 1, so it stays on and
            // plays its sound.
            l_list.Character.SendMessage("TakingDamage", Hit(479));
            Assert.True(l_helmet.gameObject.activeSelf);
            Assert.True(l_helmet.GetComponent<AudioSource>().isPlaying);
            // One more point takes the helmet to 0 and it is switched off; the armor is untouched.
            l_list.Character.SendMessage("TakingDamage", Hit(1));
            Assert.False(l_helmet.gameObject.activeSelf);
            Assert.True(l_armor.gameObject.activeSelf);
            // 560 uses up all of the armor's durability, and none of it reaches hit points, which
            // stay at 80.
            l_list.Character.SendMessage("TakingDamage", Hit(560));
            Assert.False(l_armor.gameObject.activeSelf);
            Assert.Equal(80, l_list.Character.CurrentHitPoints);
            // With both pieces gone, a 10-point hit lands on hit points in full.
            l_list.Character.SendMessage("TakingDamage", Hit(10));

            Assert.Equal(70, l_list.Character.CurrentHitPoints);
        }

        [Fact]
        public void KillingHitOnThePlayerStartsItsDeath()
        {
            ObjectList l_list = BootArmed();

            // 100 damage is more than the 80 hit points, so this one hit kills.
            l_list.Character.SendMessage("TakingDamage", Hit(100));

            Assert.False(l_list.Character.IsPlayerAlive);
            Assert.True(l_list.Character.Anim.GetTrigger("Death"));
            Assert.False(l_list.HealthPotionButton.interactable);
            // As in the first test, the health text updates only after a frame.
            Host.Frame();
            Assert.Equal("0%", l_list.PlayerHealthPercentageText.text);
        }

        // A city-1 tier-1 sword has 15 damage, strength 4 makes it (int)(15 x 1.4) = 21, then seeds 1, 5, 0 roll x0.8, x1, x1.2.
        [Theory]
        [InlineData(1, 16)]
        [InlineData(5, 21)]
        [InlineData(0, 25)]
        public void WeaponDamageComesFromWeaponDamageStrengthAndARandomVariation(int p_seed, int p_damage)
        {
            ObjectList l_list = BootArmed();
            // The damage slot starts at 0 and is read back from the same array after the message,
            // so the result is what the weapon writes into the array it was given.
            int[] l_attack = Hit(0);
            l_attack[(int)ATTACKINFO.IMPACTFORCE] = 4;

            UnityEngine.Random.InitState(p_seed);
            l_list.Character.WeaponCollider.SendMessage("DamageForNextAttack", l_attack);

            Assert.Equal(p_damage, l_attack[(int)ATTACKINFO.DAMAGE]);
            Assert.True(l_list.Character.WeaponCollider.GetComponent<AudioSource>().isPlaying);
        }

        // Epic quality (3, the blacksmith challenge prize) doubles 15 to 30: (int)(30 x 1.4) = 42 at seed 5's x1 roll.
        [Fact]
        public void EpicWeaponDealsDoubleDamage()
        {
            ObjectList l_list = BootArmed();
            int[] l_attack = Hit(0);
            l_attack[(int)ATTACKINFO.IMPACTFORCE] = 4;

            // The quality is set before seeding, so seed 5 still gives its x1 roll for the damage
            // call.
            l_list.Character.WeaponCollider.SendMessage("UpdateWeaponQuality", 3);
            UnityEngine.Random.InitState(5);
            l_list.Character.WeaponCollider.SendMessage("DamageForNextAttack", l_attack);

            Assert.Equal(42, l_attack[(int)ATTACKINFO.DAMAGE]);
        }

        // Slot 5 at 2 halves the hit and above 2 quarters it; the critical flag doubles it, in orange and twice the size.
        [Theory]
        [InlineData(2, 0, 10)]
        [InlineData(3, 0, 5)]
        [InlineData(0, 1, 40)]
        public void EnemyDamageIsReducedByFacingAndDoubledByCriticals(int p_facing, int p_critical, int p_damage)
        {
            // The boot's result is not needed, but it tags the player, which the enemy looks up by
            // tag.
            BootArmed();
            BaseGladiator l_enemy = StandingEnemy();
            int[] l_hit = Hit(20);
            // The body-part slot carries the facing value for an enemy; 0 leaves the full 20, or
            // 40 when the hit is critical.
            l_hit[(int)ATTACKINFO.BODYPARTHIT] = p_facing;
            l_hit[(int)ATTACKINFO.CRITICALATTACK] = p_critical;

            l_enemy.SendMessage("TakingDamage", l_hit);

            Assert.Equal(p_damage, l_hit[(int)ATTACKINFO.DAMAGE]);
            Assert.Equal(80 - p_damage, l_enemy.CurrentHP);
            // A critical hit shows its number in orange rather than red.
            Assert.Equal(p_critical == 1 ? new Color(0.96f, 0.44f, 0.04f) : Color.red, DamageText(l_enemy).color);
            Assert.Equal(p_critical == 1 ? 2f : 1f, DamageText(l_enemy).transform.localScale.x);
        }

        [Fact]
        public void ThreeStabStacksDoubleTheNextStabThenClear()
        {
            ObjectList l_list = BootArmed();
            l_list.Character.SendMessage("UpgradeTalent", (int)TRAININGTALENTS.STABUPGRADE);
            BaseGladiator l_enemy = StandingEnemy();

            for (int i = 0; i < 3; i++)
            {
                // Slot 1 set to 1 marks the hit as a stab; each of these three adds one stack on
                // the player.
                l_enemy.SendMessage("TakingDamage", Hit(10, 0, 1));
            }
            Assert.Equal(3, l_list.Character.StabStacks);
            int[] l_stab = Hit(10, 0, 1);
            // The fourth stab comes in with three stacks already held: its 10 becomes 20 and the
            // stacks and their third icon are cleared.
            l_enemy.SendMessage("TakingDamage", l_stab);

            Assert.Equal(20, l_stab[(int)ATTACKINFO.DAMAGE]);
            Assert.Equal(0, l_list.Character.StabStacks);
            Assert.False(l_list.StabStack3.gameObject.activeSelf);
        }

        // A tier-5 city-1 helmet has 160 x 1.5 x 5 x 2 = 2400 durability; one thorn point: (int)(0.0015 x 1 x 2400) = 3.
        [Fact]
        public void ThornDamageHurtsTheAttackerByArmorDurabilityWithoutStaggering()
        {
            ObjectList l_list = BootArmed();
            Transform l_helmetPlace = l_list.Character.transform.GetChild(0).GetChild(0).GetChild(1);
            Item<Armor>(l_helmetPlace, "Helmet", "m_armorType", e_ARMORTYPE.HELMET, "m_armorTier", e_ARMORTIER.Set05, "m_cityUnlock", 1);
            l_list.Character.SendMessage("UpgradeTalent", (int)TRAININGTALENTS.THORNDAMAGE);
            BaseGladiator l_enemy = StandingEnemy();
            // The bonus stats are recalculated after the helmet and the thorn talent are both in
            // place, so the thorn damage can use the helmet's durability.
            l_list.EquipmentManager.UpdateEquipmentBonusStats();

            // The 20 in the hit plays no part in the thorn damage: the enemy loses 3 from 80,
            // leaving 77.
            l_enemy.SendMessage("ThornDamage", Hit(20));

            Assert.Equal(77, l_enemy.CurrentHP);
            Assert.False(l_enemy.GetComponent<Animator>().GetTrigger("HitFromLeft"));
        }

        // A boss blocking with a shield takes half of each hit, so only both hits absorb it; the test builds the three prefabs.
        [Fact]
        public void EmperorAbsorbingTheShadowSpearmanSendsBothHitsToTheSpearman()
        {
            GameObject l_emperor = EmperorWithItsShadowSpearman();
            SemiChampion l_spearman = Host.Components<SemiChampion>().Find(l_shadow => l_shadow.name == "ShadowSpearman");
            // Setting the animator's blocking flag by hand makes the spearman take half of each
            // hit.
            l_spearman.GetComponent<Animator>().SetBool("IsBlocking", true);

            l_emperor.GetComponent<Emperor>().StartCoroutine("AbsorbShadows", null);
            // Three seconds of simulated time let the coroutine finish both hits.
            Host.RunFor(3f);

            Assert.True(l_spearman.CurrentHP < 1);
        }

        // The Shadow Spartan killed before the Emperor's third stage is revived there: its rapid attacks use their own
        // area again, and its particles go on showing that it lives.
        [Fact]
        public void ARevivedShadowSpearmanAttacksWithItsAreaAndKeepsItsParticles()
        {
            GameObject l_emperor = EmperorWithItsShadowSpearman();
            SemiChampion l_spearman = Host.Components<SemiChampion>().Find(l_shadow => l_shadow.name == "ShadowSpearman");
            // Children 14 and 15 are rig slots that EnemyRig creates, the last of them explicitly.
            GameObject l_area = l_spearman.transform.GetChild(14).gameObject;
            GameObject l_particles = l_spearman.transform.GetChild(15).gameObject;
            // 100000 damage kills the spearman at once, whatever its hit points.
            l_spearman.SendMessage("TakingDamage", Hit(100000));
            // 2.5 seconds let the death run far enough for the particles to be switched off.
            Host.RunFor(2.5f);
            Assert.False(l_particles.activeSelf);

            l_emperor.GetComponent<Emperor>().StartCoroutine("ActivateNextStage", 3);
            l_spearman.StartCoroutine("SpecialAttack", null);
            Host.RunFor(2.0f);
            // Unity's overloaded == treats a destroyed object as null, so this checks that the
            // area object was not destroyed.
            Assert.True(l_area != null);
            Assert.True(l_particles.activeSelf);
        }

        /// <summary>
        /// Boots armed, with the Emperor and the two shadows' prefabs, and lets the Emperor summon
        /// its Shadow Spartan.
        /// </summary>
        private static GameObject EmperorWithItsShadowSpearman()
        {
            ObjectList l_list = BootArmed();
            // The holder is inactive so the prefabs under it stay out of play, like prefabs kept
            // out of the scene.
            GameObject l_prefabs = new GameObject("Prefabs");
            l_prefabs.SetActive(false);
            // The shadow gladiator and the shadow spearman are built the same way, both armed and
            // both named "Shadow"; only the spearman gets the deeper 1/0/2/0 slot.
            l_list.WavesMobPooler.m_shadowGladiator = Gladiator<SemiChampion>(l_prefabs.transform, "Shadow", true);
            l_list.WavesMobPooler.m_shadowSpearman = Gladiator<SemiChampion>(l_prefabs.transform, "Shadow", true);
            GameBoot.Part(l_list.WavesMobPooler.m_shadowSpearman.transform, 1, 0, 2, 0);
            // The Emperor has no parent, so it stands in the scene, unlike the prefabs.
            GameObject l_emperor = Gladiator<Emperor>(null, "Emperor", true);
            GameBoot.Part(l_emperor.transform, 0, 0, 1, 0);
            GameBoot.Part(l_emperor.transform, 0, 1, 0);
            GameBoot.Part(l_emperor.transform, 1, 0, 2, 0);
            // Time runs before and after SpawnShadow, first to let the Emperor start up and then
            // to let the shadow appear.
            Host.RunFor(0.6f);
            l_emperor.GetComponent<Emperor>().StartCoroutine("SpawnShadow", 1);
            Host.RunFor(0.6f);
            return l_emperor;
        }

        /// <summary>Boots, tags the player (enemies find it by tag) and arms it with the sword the real scene holds, as a fight does.</summary>
        private static ObjectList BootArmed()
        {
            ObjectList l_list = GameBoot.Boot();
            l_list.Player.tag = "Player";
            GameBoot.HoldSword(l_list);
            return l_list;
        }

        /// <summary>An enemy gladiator standing in the arena, with 80 hit points (seed 3 rolls its stats).</summary>
        private static BaseGladiator StandingEnemy()
        {
            BaseGladiator l_enemy = Gladiator<BaseGladiator>(null, "Gladiator", true).GetComponent<BaseGladiator>();
            // The seed is set after the enemy is added and before its first frame, where its stats
            // are rolled.
            UnityEngine.Random.InitState(3);
            Host.Frame();
            return l_enemy;
        }

        /// <summary>The 7-slot attack info of a player's hit.</summary>
        private static int[] Hit(int p_damage, int p_side = 0, int p_type = 0)
        {
            // The slots are, in order: damage, hit type, body part (-1 for none), impact side,
            // then three zeros that tests overwrite for criticals and impact force.
            return new[] { p_damage, p_type, -1, p_side, 0, 0, 0 };
        }

        private static Text DamageText(BaseGladiator p_enemy)
        {
            // This is the Text at canvas child 9/0/0 that EnemyRig builds.
            return p_enemy.transform.GetChild(9).GetChild(0).GetChild(0).GetComponent<Text>();
        }

        /// <summary>The gladiator rig the AI code reads by child index (its prefab), armed or not.</summary>
        private static GameObject Gladiator<T>(Transform p_parent, string p_name, bool p_armed) where T : BaseGladiator
        {
            GameObject l_body = GameBoot.EnemyRig(p_parent, p_name);
            if (p_armed)
            {
                // The weapon goes in before AddComponent<T>, so T's Awake, which Unity runs inside
                // AddComponent, already finds its sword.
                Item<Weapon>(l_body.transform.GetChild(2).GetChild(0).GetChild(2), "Sword", "m_cityUnlock", 1);
            }
            l_body.AddComponent<T>();
            return l_body;
        }

        /// <summary>An equipment item under p_parent, with its serialized fields given as name/value pairs.</summary>
        private static T Item<T>(Transform p_parent, string p_name, params object[] p_fields) where T : MonoBehaviour
        {
            GameObject l_item = new GameObject(p_name);
            l_item.transform.parent = p_parent;
            if (typeof(T) == typeof(Weapon))
            {
                // Only weapons get a collider, as in MakeWeapon and HoldSword.
                l_item.AddComponent<Collider>();
            }
            l_item.AddComponent<AudioSource>();
            T l_component = l_item.AddComponent<T>();
            // Fields are read as name/value pairs. An odd count leaves a name with no value and
            // fails at p_fields[i + 1], and a name that is not a string fails the cast.
            for (int i = 0; i < p_fields.Length; i += 2)
            {
                GameBoot.SetField(l_component, (string)p_fields[i], p_fields[i + 1]);
            }
            return l_component;
        }
    }
}
