using System.Collections.Generic;

using UnityEngine;

namespace GladiatorGame.Manager 
{
    /// <summary>
    /// PlayerInformation includes all of the player's stats. 
    /// This information along with the inventories will be saved as JSON file.
    /// </summary>
    [System.Serializable]
    public class PlayerInfo 
    {
        // Player's Name for Identification
        public string m_playerName;

        // How many battle the player won in city 1
        public int m_playerCombatWonCity1;

        // How many battle the player won in city 2
        public int m_playerCombatWonCity2;

        // How many battle the player won in city 3
        public int m_playerCombatWonCity3;

        // How many battle the player lost
        public int m_playerCombatLost;

        // Player's Gold Amount.
        public int m_playerGoldAmount;

        // How many times the player won the 1st tournament.
        public int m_firstTournamentWins;

        // How many times the player won the 2nd tournament.
        public int m_secondTournamentWins;

        // How many times the player won the 3rd tournament.
        public int m_thirdTournamentWins;
        
        // How many times the player won City Champion in the 1st city
        public int m_firstCityChampionWins;

        // How many times the player won City Champion in the 2nd city.
        public int m_secondCityChampionWins;

        // How many times the player won City Champion in the 3rd city.
        public int m_thirdCityChampionWins;

        // Player's Current Level.
        public int m_currentLevel;
        
        // Player's Current Exp.
        public int m_currentEXPGained;

        // Player's Exp to Level Up Next.
        public int m_expRequiredToLevel;

        // Player's Available Talent Points.
        public int m_talentPointsAvailable;

        // Player's Allocated Talent Points.
        public int m_talentPointsSpent;

        // Player's Available Stat Points.
        public int m_statsPointsAvailable;

        // Player's Health Potions Count.
        public int m_healthPotions;

        // Player's Stamina Potions Count.
        public int m_staminaPotions;

        // Player's Vitality/Health Points.
        public int m_playerVitality;

        // Player's Current City Location (1, 2, or 3)
        public int m_playerCurrentCityLocation;

        // Player's Endurance.
        public int m_playerEndurance;

        // Player's Strength.
        public int m_playerStrength;

        // Player's Agility.
        public int m_playerAgility;

        // Player's Critical Chance.
        public int m_playerCriticalChance;

        // Player's Lifesteal Chance.
        public int m_playerLifeSteal;

        // Player's Stab Increase %.
        public int m_playerStabBonusDamage;

        // Player's Slash/Throw Increase %.
        public int m_playerSlashThrowBonusDamage;

        // Player's Dodge Chance.
        public int m_playerDodgeChance;

        // Player's Thorn Amount.
        public int m_playerThornDamage;

        // Player's Armor Effectiveness.
        public int m_playerArmorBonusDamage;

        // Player's Below Half Life Effectiveness.
        public int m_playerHalfLifeBonusDamage;

        // Player's Current Skin Color ID
        public int m_playerSkinColorID;

        // Player's Slash/Throw Skill Upgrade Level.
        public int m_playerSlashThrowUpgrade;

        // Player's Stab Skill Upgrade Level.
        public int m_playerStabUpgrade;

        // Player's Special Attack Skill Upgrade Level.
        public int m_playerSpecialAttackUpgrade;

        // Player's Tutorial Completion Status.
        public int m_tutorialCompletionState;

        // Number of times the player won the second weapon upgrade minigame.
        public int m_blacksmithChallengeWins;

        // Player's equipped gears status ranging from normal, fine x1, fine x2, superior, and uniques.
        public List<int> m_playerEquippedGearStatus = new List<int>();

        // Player's equipped gears' names.        
        public List<string> m_playerEquippedGearNames = new List<string>();

        // Player's owned equipments' status ranging from normal, fine x1, fine x2, superior, and uniques.
        public List<int> m_playerOwnedEquipmentStatus = new List<int>();

        // Player's owned equipments quality.
        public List<int> m_playerOwnedEquipmentQuality = new List<int>();

        // Player's saved equipments' item names' language.
        public int m_savedEquipmentLanguageID;
    }

    /// <summary>
    /// PlayerPrefs includes all of the player's corresponding settings. 
    /// This information will be saved as JSON file.
    /// </summary>
    [System.Serializable]
    public class PlayerPrefs 
    {
        // Current Class ID Chosen: Knight/Mage.
        public int m_playerClass;

        // Current Game Sound Status: 0 -> on, 1 -> off.
        public int m_gameSoundStatus;

        // Current Game Music Status: 0 -> on, 1 -> off
        public int m_gameMusicStatus;

        // Current Game Language ID.
        public int m_currentLanguageID;

        // Current Combat View ID.
        public int m_combatViewID;

        // Current Auto Target Mode : 0 -> Enabled (Default), 1 -> Disabled
        public int m_autoTargetStatus;
    }
}
