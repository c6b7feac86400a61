/*
 * Exercises the equipment shop through its manager. Each test builds a game with OpenShop, which
 * edits gold, owned items, qualities or city in the save file before a second boot loads it. The
 * test then drives the shop's methods and checks texts, button states, gold and the equipped gear.
 * Category 0 is armor, 1 helmets and 3 weapons here; item indexes in the save match entries of the
 * shop's lists. Random.InitState fixes the upgrade roll. Calls follow the menu's order: a category
 * is opened before browsing, buying, equipping or asking for upgrade info.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using StandIn;
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

namespace Gladiator.Tests
{
    public class ShopTests
    {
        [Fact]
        public void CategoryShowsThePieceWornInThatSlot()
        {
            // The save marks item 1, Bronze Armor, as owned and names it in gear slot 0, so the
            // armor category opens on that piece instead of the first one.
            ObjectList l_list = OpenShop(0, l_save =>
            {
                l_save.m_playerOwnedEquipmentStatus[1] = 1;
                l_save.m_playerEquippedGearNames[0] = "Bronze Armor";
            });

            // Opening category 0 hides the category buttons and shows the worn piece; since it is
            // owned and worn, Unequip takes the Buy button's place.
            l_list.ShopManager.SelectedCategoryOptions(0);
            Assert.False(l_list.ShopCategoryButtons[0].gameObject.activeSelf);
            Assert.True(l_list.SelectedCategoryItemInfoImage.gameObject.activeSelf);
            Assert.Equal("Bronze Armor", l_list.ItemNameText.text);
            Assert.Equal("+1120 Durability", l_list.ItemStatsText.text);
            Assert.Equal("Current quality: Common (UPGRADE)", l_list.QualityButtonText.text);
            Assert.True(l_list.UnEquipButton.gameObject.activeSelf);
            Assert.False(l_list.BuyButton.gameObject.activeSelf);
            // Both arrows are enabled because Bronze Armor is the middle one of the three armors.
            Assert.True(l_list.PreviousChoiceButton.interactable);
            Assert.True(l_list.NextChoiceButton.interactable);
        }

        [Fact]
        public void BrowsingShowsOneItemAtATimeAndStopsAtTheListEnds()
        {
            // A null edit keeps the new game's save, which wears Wooden Armor, so browsing starts
            // at the first armor with the previous arrow disabled.
            ObjectList l_list = OpenShop(0, null);
            l_list.ShopManager.SelectedCategoryOptions(0);
            Assert.Equal("Wooden Armor", l_list.ItemNameText.text);
            Assert.False(l_list.PreviousChoiceButton.interactable);

            l_list.ShopManager.NextItemInList();
            Assert.Equal("Bronze Armor", l_list.ItemNameText.text);
            // Only the shown item's object is active; moving on deactivates the one left behind.
            Assert.False(l_list.ShopManager.ArmorList[0].activeSelf);
            Assert.True(l_list.ShopManager.ArmorList[1].activeSelf);
            Assert.True(l_list.PreviousChoiceButton.interactable);

            l_list.ShopManager.NextItemInList();
            Assert.Equal("Iron Armor", l_list.ItemNameText.text);
            // Iron Armor is the last of the three, so the next arrow turns off here.
            Assert.False(l_list.NextChoiceButton.interactable);

            l_list.ShopManager.PreviousItemInList();
            Assert.Equal("Bronze Armor", l_list.ItemNameText.text);
            Assert.True(l_list.NextChoiceButton.interactable);
        }

        [Fact]
        public void WeaponCategoryOpensTheHeldSubtypeWhoseWeaponCannotBeUnequipped()
        {
            ObjectList l_list = OpenShop(0, null);
            // Category 3 opens the subtype of the held sword; its Unequip button is shown but
            // disabled.
            l_list.ShopManager.SelectedCategoryOptions(3);
            Assert.Equal("Wooden Sword", l_list.ItemNameText.text);
            Assert.Equal("+15 Damage", l_list.ItemStatsText.text);
            Assert.True(l_list.UnEquipButton.gameObject.activeSelf);
            Assert.False(l_list.UnEquipButton.interactable);
            Assert.False(l_list.PreviousSubTypeWeaponButton.interactable);

            // The next subtype shows its first weapon, unowned, with a price; the mace subtype is
            // the last, so the next-subtype arrow disables.
            l_list.ShopManager.NextSubTypeWeapon();
            Assert.Equal("Wooden Mace", l_list.ItemNameText.text);
            Assert.Equal("+19 Damage", l_list.ItemStatsText.text);
            Assert.Equal("Buy (38g)", l_list.BuyButtonText.text);
            Assert.True(l_list.PreviousSubTypeWeaponButton.interactable);
            Assert.False(l_list.NextSubTypeWeaponButton.interactable);
        }

        [Fact]
        public void BuyingPaysTheCostThenOwnsAndWearsTheItem()
        {
            // 200 gold against Bronze Armor's 168g price leaves 32 after buying.
            ObjectList l_list = OpenShop(200, null);
            l_list.ShopManager.SelectedCategoryOptions(0);
            l_list.ShopManager.NextItemInList();
            Assert.Equal("Buy (168g)", l_list.BuyButtonText.text);
            Assert.True(l_list.BuyButton.interactable);

            // Buying takes the gold, updates the gold text, adds the item to the owned list, wears
            // it in slot 0 and swaps Buy for Unequip.
            l_list.ShopManager.BuyEquipment();
            Assert.Equal(32, l_list.MainManager.GoldAmount);
            Assert.Equal("32", l_list.GoldAmountText[0].text);
            Assert.Contains(l_list.ShopManager.ArmorList[1], l_list.PlayerOwnedEquipment);
            Assert.Equal("Bronze Armor", l_list.EquipmentManager.EquippedGearNames[0]);
            Assert.False(l_list.BuyButton.gameObject.activeSelf);
            Assert.True(l_list.UnEquipButton.gameObject.activeSelf);
        }

        [Fact]
        public void BuyingIsRefusedWithoutTheGoldOrBeforeTheItemsCity()
        {
            // 100 gold is short of the 168g price, so Buy is disabled, and calling BuyEquipment
            // directly still takes no gold and gives no item.
            ObjectList l_list = OpenShop(100, null);
            l_list.ShopManager.SelectedCategoryOptions(0);
            l_list.ShopManager.NextItemInList();
            Assert.False(l_list.BuyButton.interactable);
            l_list.ShopManager.BuyEquipment();
            Assert.Equal(100, l_list.MainManager.GoldAmount);
            Assert.DoesNotContain(l_list.ShopManager.ArmorList[1], l_list.PlayerOwnedEquipment);

            // Iron Armor is locked to Imperial City, which this new game has not reached, so its
            // button names the city instead of a price.
            l_list.ShopManager.NextItemInList();
            Assert.Equal("Available in Imperial City!", l_list.BuyButtonText.text);
            Assert.False(l_list.BuyButton.interactable);
        }

        [Fact]
        public void EquippingAnOwnedItemSendsThePieceInItsSlotBackToTheShop()
        {
            // Bronze Armor is owned but not worn, so the shop offers Equip for it.
            ObjectList l_list = OpenShop(0, l_save => l_save.m_playerOwnedEquipmentStatus[1] = 1);
            GameObject l_wooden = l_list.ShopManager.ArmorList[0];
            GameObject l_bronze = l_list.ShopManager.ArmorList[1];
            l_list.ShopManager.SelectedCategoryOptions(0);
            l_list.ShopManager.NextItemInList();
            Assert.True(l_list.EquipButton.gameObject.activeSelf);

            // Equipping replaces the Wooden Armor in slot 0 instead of adding a piece: the hero
            // still wears four, armor, helmet, shield and sword.
            l_list.ShopManager.EquipGear();
            Assert.Equal("Bronze Armor", l_list.EquipmentManager.EquippedGearNames[0]);
            Assert.True(l_list.UnEquipButton.gameObject.activeSelf);
            Assert.DoesNotContain(l_wooden, l_list.EquipmentManager.EquippedGear);
            Assert.Equal(4, l_list.EquipmentManager.EquippedGear.Count);

            // Back to the categories, then out of the shop: the gear goes back on the hero.
            l_list.ShopManager.ReturnCategorySelection();
            l_list.ShopManager.ReturnCategorySelection();
            // One frame lets the closed shop put the worn gear back: Bronze goes under armor slot
            // 0's position, and Wooden Armor returns inactive under the shared equipment parent.
            Host.Frame();
            Assert.Same(l_list.EquipmentManager.EquipmentPos[0], l_bronze.transform.parent);
            Assert.True(l_bronze.activeSelf);
            Assert.Same(l_list.AllGameEquipmentParent, l_wooden.transform.parent);
            Assert.False(l_wooden.activeSelf);
        }

        [Fact]
        public void UnequippingAPieceFreesItsSlot()
        {
            // Category 1 opens the helmet slot on the first helmet, which the new hero wears.
            ObjectList l_list = OpenShop(0, null);
            l_list.ShopManager.SelectedCategoryOptions(1);
            // Unequipping empties slot 1's name, marks the slot free and removes the helmet from
            // the equipped gear, so Equip is offered again.
            l_list.ShopManager.UnEquipGear();
            Assert.Equal(string.Empty, l_list.EquipmentManager.EquippedGearNames[1]);
            Assert.False(l_list.EquipmentManager.EquipmentSlotsStatus[1]);
            Assert.DoesNotContain(l_list.ShopManager.HelmetList[0], l_list.EquipmentManager.EquippedGear);
            Assert.True(l_list.EquipButton.gameObject.activeSelf);
            Assert.False(l_list.UnEquipButton.gameObject.activeSelf);
        }

        // Seed 0 draws two equal numbers from 0..2 (the 1 in 3 chance succeeds), seed 2 does not.
        [Theory]
        [InlineData(0, 1, "Congratulations! Wooden Armor is now UNCOMMON!")]
        [InlineData(2, 0, "Better luck next time!")]
        public void UpgradeCostsAnEighthOfTheValueWhetherOrNotTheRollSucceeds(int p_seed, int p_quality, string p_result)
        {
            // 10 gold pays the first armor's upgrade price of 3, leaving 7 whether the roll
            // succeeds or fails.
            ObjectList l_list = OpenShop(10, null);
            l_list.ShopManager.SelectedCategoryOptions(0);
            l_list.ShopManager.ShowUpgradeInfo();
            Assert.Equal("I can try to upgrade this equipment for\n3", l_list.UpgradeInfoText.text);
            Assert.True(l_list.TryUpgradeButton.interactable);

            // Seeding just before the attempt makes the roll repeatable.
            Random.InitState(p_seed);
            l_list.ShopManager.TryUpgradingItem();
            Assert.Equal(7, l_list.MainManager.GoldAmount);
            // Quality 0 is Common; a success raises it to 1, Uncommon.
            Assert.Equal(p_quality, l_list.ShopManager.ArmorList[0].GetComponent<Armor>().ArmorQuality);
            Assert.Equal(p_result, l_list.UpgradeResultText.text);
        }

        [Theory]
        [InlineData(0, 0, 2, "I can't upgrade this armor any more!")]
        [InlineData(3, 5, 3, "I can't upgrade this weapon any more!")]
        public void UpgradeIsRefusedPastItsLastQuality(int p_category, int p_item, int p_quality, string p_info)
        {
            // The edit puts the item at its last quality, 2 for the first armor and 3 for weapon
            // item 5, so the info text refuses and the try button is disabled.
            ObjectList l_list = OpenShop(100, l_save => l_save.m_playerOwnedEquipmentQuality[p_item] = p_quality);
            l_list.ShopManager.SelectedCategoryOptions(p_category);
            l_list.ShopManager.ShowUpgradeInfo();
            Assert.Equal(p_info, l_list.UpgradeInfoText.text);
            Assert.False(l_list.TryUpgradeButton.interactable);
        }

        [Fact]
        public void ARareWeaponIsOfferedTheBlacksmithChallengeInItsCity()
        {
            // Quality 2, Rare, on item 5, the held sword, offers the blacksmith challenge in place
            // of a paid roll, while the hero is in its city.
            ObjectList l_list = OpenShop(100, l_save => l_save.m_playerOwnedEquipmentQuality[5] = 2);
            l_list.ShopManager.SelectedCategoryOptions(3);
            l_list.ShopManager.ShowUpgradeInfo();
            Assert.Equal("If you defeat: 4 gladiators in 45 seconds, I will make this weapon Epic for you! It will cost you 11 golds to try.", l_list.UpgradeInfoText.text);
            Assert.False(l_list.TryUpgradeButton.interactable);
            // The try button is disabled when the info opens and enabled after 2.1 seconds of
            // simulated time.
            Host.RunFor(2.1f);
            Assert.True(l_list.TryUpgradeButton.interactable);

            // Trying takes 11 gold (100 to 89), closes the shop and starts a BLACKSMITHCHALLENGE
            // combat; a tenth of a second lets that start run.
            l_list.ShopManager.TryUpgradingItem();
            Host.RunFor(0.1f);
            Assert.Equal(89, l_list.MainManager.GoldAmount);
            Assert.False(l_list.ShopCanvas.gameObject.activeSelf);
            Assert.Equal(e_COMBATTYPES.BLACKSMITHCHALLENGE, l_list.CombatManager.CurrentCombatType);
            Assert.True(l_list.MainManager.CombatIsStarting);
            // The challenge is fought without the gear's bonuses (the rare sword's +4 strength),
            // since its end does not take them away.
            Assert.Equal(4, l_list.Character.Strength);
        }

        [Fact]
        public void TheBlacksmithChallengeIsRefusedOutsideTheWeaponsCity()
        {
            ObjectList l_list = OpenShop(100, l_save =>
            {
                // A first tournament win with saved city 1 puts the hero in Imperial City, away
                // from Gladiator Peak, the weapon's city.
                l_save.m_playerOwnedEquipmentQuality[5] = 2;
                l_save.m_firstTournamentWins = 1;
                l_save.m_playerCurrentCityLocation = 1;
            });
            l_list.ShopManager.SelectedCategoryOptions(3);
            l_list.ShopManager.ShowUpgradeInfo();
            Assert.Equal("If you want to try the challenge for this weapon, please go to Gladiator Peak!", l_list.UpgradeInfoText.text);
            Assert.False(l_list.TryUpgradeButton.interactable);
        }

        /// <summary>
        /// Boots a new game, whose hero wears the first armor, helmet, shield and sword; gives
        /// the save p_gold and p_edit's changes; boots that save and opens the shop.
        /// </summary>
        private ObjectList OpenShop(int p_gold, Action<PlayerInfo> p_edit)
        {
            // The first boot starts a new game whose save is then read from game.dat under
            // DataPath as PlayerInfo. The test edits it, writes it back and boots from that
            // folder, so the changes come in through loading.
            GameBoot.Boot(null, 2.1f, GameBoot.BuildGear);
            PlayerInfo l_save = JsonUtility.FromJson<PlayerInfo>(File.ReadAllText(GameBoot.DataPath + "/game.dat"));
            l_save.m_playerGoldAmount = p_gold;
            p_edit?.Invoke(l_save);
            File.WriteAllText(GameBoot.DataPath + "/game.dat", JsonUtility.ToJson(l_save));
            ObjectList l_list = GameBoot.Boot(GameBoot.DataPath, 1.5f, GameBoot.BuildGear);
            // The shop is opened and one frame is run before returning, so tests can call category
            // methods right away.
            l_list.ShopManager.ShopMenu();
            Host.Frame();
            return l_list;
        }
    }
}
