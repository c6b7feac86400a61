using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using StandIn;
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class EquipmentTests
    {
        [Fact]
        public void ANewGladiatorOwnsAndWearsTheFirstArmorHelmetShieldAndSword()
        {
            ObjectList l_list = GameBoot.Boot(null, 3.0f, GameBoot.BuildGear);
            Assert.Equal(new[] { "Wooden Armor", "Wooden Helmet", "Wooden Shield", "Wooden Sword" }, l_list.EquipmentManager.EquippedGearNames);
            Assert.Equal(new[] { true, true, true, true }, l_list.EquipmentManager.EquipmentSlotsStatus);
            Assert.Equal(4, l_list.PlayerOwnedEquipment.Count);
            Assert.Same(l_list.EquipmentManager.EquipmentPos[0], l_list.ShopManager.ArmorList[0].transform.parent);
            Assert.Same(l_list.EquipmentManager.EquipmentPos[3], l_list.ShopManager.SwordList[0].transform.parent);
        }

        // Uncommon city-1 gear gives +2 to its first stat: vitality for the armor, strength for
        // the sword.
        [Fact]
        public void AFightAddsTheGearBonusesAndItsEndTakesThemAway()
        {
            ObjectList l_list = BootSaved(l_save =>
            {
                l_save.m_playerOwnedEquipmentQuality[0] = 1;
                l_save.m_playerOwnedEquipmentQuality[5] = 1;
            }, e_HEROCLASS.GLADIATOR);
            BuildEnemyPrefab(l_list);
            // The real scene holds the battle menu closed until its button opens it.
            l_list.BattleMenuImage.gameObject.SetActive(false);
            l_list.MainManager.BattleMenu();

            l_list.MainManager.RequestCombat("NormalCombat");
            Host.RunFor(6.6f);
            Assert.True(l_list.MainManager.CombatIsOn);
            Assert.Equal(2, l_list.EquipmentManager.TotalVitalityArmorBonus);
            Assert.Equal(6, l_list.Character.Vitality);
            Assert.Equal(6, l_list.Character.Strength);
            Assert.Equal(4, l_list.Character.Endurance);

            l_list.MainManager.Forfeit();
            Assert.Equal(4, l_list.Character.Vitality);
            Assert.Equal(4, l_list.Character.Strength);
        }

        /// <summary>
        /// The scene gives the mob pooler its enemy prefab; a body tagged as trash with the
        /// weapon hand (child 2/0/2) that the pooler arms stands in for it, under an inactive
        /// holder as a prefab sits out of the scene. It has no AI, so the fight lasts until
        /// forfeited.
        /// </summary>
        private static void BuildEnemyPrefab(ObjectList p_list)
        {
            GameObject l_holder = new GameObject("Prefabs");
            l_holder.SetActive(false);
            GameObject l_enemy = new GameObject("Enemy");
            l_enemy.tag = "Trash";
            l_enemy.transform.parent = l_holder.transform;
            Transform l_slot = l_enemy.transform;
            foreach (int l_child in new[] { 2, 0, 2 })
            {
                while (l_slot.childCount <= l_child)
                {
                    new GameObject("Slot").transform.parent = l_slot;
                }
                l_slot = l_slot.GetChild(l_child);
            }
            p_list.WavesMobPooler.m_basicGladiator = l_enemy;
        }

        /// <summary>
        /// Boots a new game (a Gladiator in the first gear), gives its save p_edit's changes and
        /// p_class, and boots that save.
        /// </summary>
        private ObjectList BootSaved(Action<PlayerInfo> p_edit, e_HEROCLASS p_class)
        {
            GameBoot.Boot(null, 2.1f, GameBoot.BuildGear);
            PlayerInfo l_save = JsonUtility.FromJson<PlayerInfo>(File.ReadAllText(GameBoot.DataPath + "/game.dat"));
            p_edit(l_save);
            File.WriteAllText(GameBoot.DataPath + "/game.dat", JsonUtility.ToJson(l_save));
            PlayerPrefs l_prefs = JsonUtility.FromJson<PlayerPrefs>(File.ReadAllText(GameBoot.DataPath + "/game2.dat"));
            l_prefs.m_playerClass = (int)p_class;
            File.WriteAllText(GameBoot.DataPath + "/game2.dat", JsonUtility.ToJson(l_prefs));
            return GameBoot.Boot(GameBoot.DataPath, 1.5f, GameBoot.BuildGear);
        }
    }
}
