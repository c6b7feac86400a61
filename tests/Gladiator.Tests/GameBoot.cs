using GladiatorGame.Core;
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using GoogleMobileAds.Api;
using StandIn;
using System;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene per process, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gladiator.Tests
{
    /// <summary>
    /// Boots the blank scene as the start program does: ObjectList and the owning code on the
    /// scene root's first child, then frames on simulated time.
    /// </summary>
    internal static class GameBoot
    {
        /// <summary>
        /// The persistent data folder of the last boot.
        /// </summary>
        public static string DataPath { get; private set; }

        /// <summary>
        /// Resets the engine, points persistent data at p_dataPath (a new empty folder when null),
        /// boots the game and runs p_seconds of frames. The real scene holds the results panel, the
        /// main menu panel, the shop canvas and the customization canvas closed until the game
        /// opens them; a blank scene has them open, so the boot builds those four closed first.
        /// p_buildScene builds what else a test needs the scene to hold before the first frame.
        /// </summary>
        public static ObjectList Boot(string p_dataPath = null, float p_seconds = 3.0f, Action<Transform> p_buildScene = null)
        {
            Host.Reset();
            DataPath = p_dataPath ?? Directory.CreateTempSubdirectory("gladiator").FullName;
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
            // The ad SDK's singleton outlives each boot; the handlers of the MainManagers that
            // earlier tests booted are dropped, as a new process would have none.
            foreach (string l_event in new[] { "OnAdLoaded", "OnAdClosed", "OnAdRewarded" })
            {
                typeof(RewardBasedVideoAd).GetField(l_event, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(RewardBasedVideoAd.Instance, null);
            }

            GameObject l_root = Host.CreateSceneRoot("Scene");
            l_root.transform.GetChild(2).GetChild(22).gameObject.SetActive(false);
            l_root.transform.GetChild(2).GetChild(27).gameObject.SetActive(false);
            l_root.transform.GetChild(3).gameObject.SetActive(false);
            l_root.transform.GetChild(4).gameObject.SetActive(false);
            p_buildScene?.Invoke(l_root.transform);
            // ObjectList and the managers sit on the root's first child, as the code's paths show:
            // their children 0, 1, 3, 9 and 10 are also reached as root child 0's, and 2, 4 to 8
            // are cameras, which on the root would be the canvases and the arenas.
            GameObject l_owner = l_root.transform.GetChild(0).gameObject;
            l_owner.AddComponent<ObjectList>();
            l_owner.AddComponent<GameOwner>();
            Host.Frame();
            Program.PlaceholderArt(ObjectList.Instance);
            Host.RunFor(p_seconds - 0.02f);
            return ObjectList.Instance;
        }

        /// <summary>
        /// Boots a new game, writes p_values into the fields of its game.dat, then boots that
        /// save, as the game loads one.
        /// </summary>
        public static ObjectList BootSaved(params (string, int)[] p_values)
        {
            Boot();
            string l_path = DataPath + "/game.dat";
            JsonObject l_save = JsonNode.Parse(File.ReadAllText(l_path)).AsObject();
            foreach ((string l_field, int l_value) in p_values)
            {
                l_save[l_field] = l_value;
            }
            File.WriteAllText(l_path, l_save.ToJsonString());
            return Boot(DataPath);
        }

        /// <summary>
        /// Boots a new save and names the hero, as character creation does: the main menu is open.
        /// </summary>
        public static ObjectList BootToMainMenu()
        {
            ObjectList l_list = Boot();
            l_list.NameInput.text = "Spartacus";
            l_list.CustomizationManager.SaveStep();
            l_list.CustomizationManager.CustomizationMenu(false);
            return l_list;
        }

        /// <summary>
        /// Plays from the main menu and closes the welcome results screen: the hero is in town.
        /// </summary>
        public static ObjectList BootToTown()
        {
            ObjectList l_list = BootToMainMenu();
            l_list.MainManager.MainMenu();
            l_list.MainManager.CloseCombatOverMenu();
            return l_list;
        }

        /// <summary>
        /// The items the real scene holds under the equipment parent, which the blank scene
        /// lacks: three armors (the third from city 2), a helmet, a shield, a sword, a mace and
        /// a spear.
        /// </summary>
        public static void BuildGear(Transform p_root)
        {
            Transform l_parent = EquipmentParent(p_root);
            MakeArmor(l_parent, "Wooden Armor", e_ARMORTYPE.ARMOR, e_ARMORTIER.Set01, 1);
            MakeArmor(l_parent, "Bronze Armor", e_ARMORTYPE.ARMOR, e_ARMORTIER.Set02, 1);
            MakeArmor(l_parent, "Iron Armor", e_ARMORTYPE.ARMOR, e_ARMORTIER.Set01, 2);
            MakeArmor(l_parent, "Wooden Helmet", e_ARMORTYPE.HELMET, e_ARMORTIER.Set01, 1);
            MakeArmor(l_parent, "Wooden Shield", e_ARMORTYPE.SHIELD, e_ARMORTIER.Set01, 1);
            MakeWeapon(l_parent, "Wooden Sword", e_WEAPONSUBTYPE.SWORD, 1);
            MakeWeapon(l_parent, "Wooden Mace", e_WEAPONSUBTYPE.BLUNT, 1);
            MakeWeapon(l_parent, "Wooden Spear", e_WEAPONSUBTYPE.SPEAR, 1);
        }

        /// <summary>
        /// The equipment parent that ObjectList.Initialize reads (root child 0/1), where the
        /// scene holds the items that the shop sorts at the end of the first frame.
        /// </summary>
        public static Transform EquipmentParent(Transform p_root)
        {
            return p_root.GetChild(0).GetChild(1);
        }

        /// <summary>
        /// An armor piece as the scene holds it: its serialized type, tier, city and stats set as
        /// the scene's data sets them, its sound source beside it.
        /// </summary>
        public static Armor MakeArmor(Transform p_parent, string p_name, e_ARMORTYPE p_type, e_ARMORTIER p_tier, int p_city)
        {
            GameObject l_item = new GameObject(p_name);
            l_item.transform.parent = p_parent;
            l_item.AddComponent<AudioSource>();
            Armor l_armor = l_item.AddComponent<Armor>();
            SetField(l_armor, "m_armorType", p_type);
            SetField(l_armor, "m_armorTier", p_tier);
            SetField(l_armor, "m_cityUnlock", p_city);
            SetField(l_armor, "m_secondaryStat1", e_SECONDARYSTATS.VITALITY);
            SetField(l_armor, "m_secondaryStat2", e_SECONDARYSTATS.ENDURANCE);
            return l_armor;
        }

        /// <summary>
        /// A first-tier weapon as the scene holds it, with its collider, body and sound source.
        /// </summary>
        public static Weapon MakeWeapon(Transform p_parent, string p_name, e_WEAPONSUBTYPE p_subType, int p_city)
        {
            GameObject l_item = new GameObject(p_name);
            l_item.transform.parent = p_parent;
            l_item.AddComponent<AudioSource>();
            l_item.AddComponent<Rigidbody>();
            l_item.AddComponent<Collider>();
            Weapon l_weapon = l_item.AddComponent<Weapon>();
            SetField(l_weapon, "m_weaponSubType", p_subType);
            SetField(l_weapon, "m_cityUnlock", p_city);
            SetField(l_weapon, "m_secondaryStat1", e_SECONDARYSTATS.STRENGTH);
            SetField(l_weapon, "m_secondaryStat2", e_SECONDARYSTATS.AGILITY);
            return l_weapon;
        }

        /// <summary>
        /// The object at p_path under p_root, adding empty children up to each index, as a
        /// prefab that the scene would give holds them.
        /// </summary>
        public static GameObject Part(Transform p_root, params int[] p_path)
        {
            foreach (int l_index in p_path)
            {
                while (p_root.childCount <= l_index)
                {
                    new GameObject("Part").transform.parent = p_root;
                }
                p_root = p_root.GetChild(l_index);
            }
            return p_root.gameObject;
        }

        /// <summary>
        /// An enemy's body as its prefab holds it: the components and child slots its code reads
        /// (body 0/1, helmet 0/0/1, shield 1/0/2, weapon 2/0/2, feet animator 3, canvas 9, up to
        /// child 15), under p_parent.
        /// </summary>
        public static GameObject EnemyRig(Transform p_parent, string p_name)
        {
            GameObject l_body = new GameObject(p_name);
            l_body.transform.parent = p_parent;
            l_body.AddComponent<NavMeshAgent>();
            l_body.AddComponent<Animator>();
            l_body.AddComponent<AudioSource>();
            Part(l_body.transform, 0, 0, 1);
            Part(l_body.transform, 0, 1);
            Part(l_body.transform, 2, 0, 2);
            Part(l_body.transform, 1, 0, 2);
            Part(l_body.transform, 3).AddComponent<Animator>();
            Part(l_body.transform, 3).AddComponent<AudioSource>();
            Part(l_body.transform, 9, 0, 0).AddComponent<Text>();
            Part(l_body.transform, 9, 1, 0).AddComponent<Image>();
            Part(l_body.transform, 9, 1, 1).AddComponent<Text>();
            Part(l_body.transform, 9, 2, 0).AddComponent<Button>();
            Part(l_body.transform, 15);
            return l_body;
        }

        /// <summary>
        /// The blank scene's hero holds no weapon, and his hits and blows reach his weapon's
        /// collider: puts a city-1 sword in his hand, as the scene does, and lets him find it.
        /// </summary>
        public static Weapon HoldSword(ObjectList p_list)
        {
            GameObject l_sword = new GameObject("Sword");
            l_sword.AddComponent<Collider>();
            l_sword.AddComponent<AudioSource>();
            Weapon l_weapon = l_sword.AddComponent<Weapon>();
            SetField(l_weapon, "m_cityUnlock", 1);
            l_sword.transform.parent = p_list.Player.transform.GetChild(2).GetChild(0).GetChild(2);
            Host.Frame();
            p_list.Character.UpdateWeaponReferences();
            return l_weapon;
        }

        /// <summary>
        /// Sets a private [SerializeField] field, as the engine fills it from the scene.
        /// </summary>
        public static void SetField(object p_target, string p_field, object p_value)
        {
            p_target.GetType().GetField(p_field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_target, p_value);
        }
    }
}
