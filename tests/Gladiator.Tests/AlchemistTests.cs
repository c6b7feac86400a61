/*
 * Checks the alchemist's potions: buying costs gold and is capped per kind, and using one starts a
 * ten-second cooldown while it heals or spares stamina. Each test boots from saved values, reads
 * MainManager, AlchimistMenu and Character, and hurts the hero with TakingDamage messages built by
 * Hit.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using StandIn;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Gladiator.Tests
{
    public class AlchemistTests
    {
        [Fact]
        public void BuyingPotionsCostsFiftyGoldEachUntilTheGoldRunsShort()
        {
            // 120 gold pays for two potions at 50 each; the 20 left is below the price, so both
            // buy buttons end disabled.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 120));
            // The real scene holds the alchemist's panel closed.
            l_list.AlchimistMenuImage.gameObject.SetActive(false);
            l_list.AlchimistMenu.AlchimistPanel();
            Assert.True(l_list.BuyHealthPotionsButton.interactable);

            l_list.AlchimistMenu.BuyPotion(0);
            Assert.Equal(70, l_list.MainManager.GoldAmount);
            Assert.Equal(1, l_list.AlchimistMenu.HealthPotions);
            Assert.Equal("1", l_list.HealthPotionQuantityText.text);
            Assert.True(l_list.HealthPotionButton.interactable);
            Assert.True(l_list.BuyStaminaPotionsButton.interactable);
            l_list.AlchimistMenu.BuyPotion(1);

            Assert.Equal(20, l_list.MainManager.GoldAmount);
            Assert.Equal("20", l_list.GoldAmountText[1].text);
            Assert.Equal(1, l_list.AlchimistMenu.StaminaPotions);
            Assert.Equal("1", l_list.StaminaPotionQuantityText.text);
            Assert.False(l_list.BuyHealthPotionsButton.interactable);
            Assert.False(l_list.BuyStaminaPotionsButton.interactable);
        }

        [Fact]
        public void TheFifthPotionOfAKindDisablesOnlyItsOwnBuyButton()
        {
            // Gold is plentiful here, so only the count of five can disable the health button.
            ObjectList l_list = GameBoot.BootSaved(("m_playerGoldAmount", 1000), ("m_healthPotions", 4));

            l_list.AlchimistMenu.BuyPotion(0);

            Assert.Equal(5, l_list.AlchimistMenu.HealthPotions);
            Assert.False(l_list.BuyHealthPotionsButton.interactable);
            Assert.True(l_list.BuyStaminaPotionsButton.interactable);
        }

        [Fact]
        public void AHealthPotionHealsAQuarterOfTheHitPointsAfterItsCooldown()
        {
            ObjectList l_list = GameBoot.BootSaved(("m_healthPotions", 2), ("m_playerVitality", 8));
            GameBoot.HoldSword(l_list);
            // With vitality 8 the hero has 320 hit points; a 100 damage hit leaves 220.
            l_list.Character.SendMessage("TakingDamage", Hit(100));
            Assert.Equal(220, l_list.Character.CurrentHitPoints);

            // A quarter of 320 is 80, so 220 becomes 300, and the cooldown text starts at 10.
            l_list.AlchimistMenu.UsePotion(0);
            Assert.Equal(300, l_list.Character.CurrentHitPoints);
            Assert.Equal(1, l_list.AlchimistMenu.HealthPotions);
            Assert.Equal("1", l_list.HealthPotionQuantityText.text);
            Assert.Equal("10", l_list.HealthPotionCooldownText.text);
            Assert.False(l_list.HealthPotionButton.interactable);
            // 10.02 s is 501 frames, just past the ten-second cooldown.
            Host.RunFor(10.02f);
            Assert.Equal(string.Empty, l_list.HealthPotionCooldownText.text);
            Assert.True(l_list.HealthPotionButton.interactable);

            // The second potion adds 80 to 300 but stops at the 320 maximum; with no potions left
            // the button stays disabled after the cooldown.
            l_list.AlchimistMenu.UsePotion(0);
            Host.RunFor(10.02f);
            Assert.Equal(320, l_list.Character.CurrentHitPoints);
            Assert.False(l_list.HealthPotionButton.interactable);
        }

        [Fact]
        public void AStaminaPotionRefillsStaminaAndHitsCostNoneForTenSeconds()
        {
            ObjectList l_list = GameBoot.BootSaved(("m_staminaPotions", 1));
            GameBoot.HoldSword(l_list);
            // A hit costs 16 stamina, taking it from 80 to 64.
            l_list.Character.SendMessage("TakingDamage", Hit(1));
            Assert.Equal(64f, l_list.Character.CurrentStamina);

            l_list.AlchimistMenu.UsePotion(1);
            Assert.Equal(80f, l_list.Character.CurrentStamina);
            Assert.Equal(0, l_list.AlchimistMenu.StaminaPotions);
            Assert.False(l_list.StaminaPotionButton.interactable);
            // During the potion's ten seconds a hit costs no stamina; after them it costs 16
            // again.
            l_list.Character.SendMessage("TakingDamage", Hit(1));
            Assert.Equal(80f, l_list.Character.CurrentStamina);

            Host.RunFor(10.02f);
            l_list.Character.SendMessage("TakingDamage", Hit(1));
            Assert.Equal(64f, l_list.Character.CurrentStamina);
        }

        /// <summary>
        /// A front hit to the body of p_damage.
        /// </summary>
        private static int[] Hit(int p_damage)
        {
            // Only the first element, the damage, is set; the other six are zero.
            return new int[] { p_damage, 0, 0, 0, 0, 0, 0 };
        }
    }
}
