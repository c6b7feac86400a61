/*
 * Tracks forty achievements as locked or unlocked flags, saves them as JSON in the persistent data
 * folder, and shows them in a paged menu and in timed unlock popups. _StartAchievementsManager
 * must run first: it loads or creates the status list and fills the localized name and description
 * lists that every display path indexes by achievement ID. UnlockAchievement is the only method
 * here that marks a single achievement unlocked. It checks a game-state condition chosen by ID,
 * queues the ID, starts the popup coroutine when none is running, and saves at once. The paged
 * menu reads the same three ID-indexed lists, with page offsets in steps of eight across five
 * pages.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GladiatorGame.Equipment;
using UnityEngine;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// Scene component driven from outside: startup, unlock checks, the menu toggle, the page
    /// buttons and language changes all arrive as public calls. The only work it runs on its own is
    /// the popup coroutine it starts for itself.
    /// </summary>
    public class AchievementsManager : MonoBehaviour
    {
        /// <summary>
        /// Unlock flag per achievement, indexed by ID, where 0 means locked and 1 means unlocked.
        /// It holds 40 entries after a fresh start, or whatever the save file held after a load.
        /// Both UnlockAchievement and the menu index into it without bounds checks.
        /// </summary>
        private List<int> m_achievementsStatus = new List<int>();

        /// <summary>
        /// IDs waiting for their popup, oldest first. The popup coroutine always shows the entry at
        /// index 0 and removes it only after it has been displayed, so the front item stays in the
        /// list during its display.
        /// </summary>
        private List<int> m_achievementUnlockedQueue = new List<int>();
        /// <summary>
        /// Localized display names, parallel to the status list by ID. Each language change
        /// rebuilds them from scratch, and the popup and the menu read them only when they draw, so
        /// a change shows up on their next refresh.
        /// </summary>
        private List<string> m_achievementsNames = new List<string>();
        /// <summary>
        /// Localized descriptions, with the same indexing and rebuild rules as the names.
        /// </summary>
        private List<string> m_achievementsDescriptions = new List<string>();

        /// <summary>
        /// Zero-based menu page currently shown. The two page-step methods keep it between 0 and
        /// m_achievementPanels - 1, and it is reset to 0 whenever the menu opens.
        /// </summary>
        private int m_currentAchievementPanelID;
        /// <summary>
        /// Number of menu pages. It stays 0 until startup sets it, so before startup the next-page
        /// method never advances (0 &lt; -1 is false).
        /// </summary>
        private int m_achievementPanels;

        /// <summary>
        /// True while the popup coroutine is running. Unlocks that arrive mid-display join the
        /// queue instead of starting a second coroutine that would drive the same popup object.
        /// </summary>
        private bool m_isUnlockingAchievements;

        #region Achievements

        /// <summary>
        /// Must be called once before anything else here. A save file, when present, replaces the
        /// status list entirely; without one, forty zero flags are appended, and nothing is written
        /// to disk until the first unlock calls SaveAchievements. The name and description lists
        /// are then built for the current language, and the menu starts on page 0 of 5.
        /// </summary>
        public void _StartAchievementsManager()
        {

            // The same path string is built again in SaveAchievements and LoadAchievements, so all
            // three must change together or the saved flags will no longer be found.
            if (File.Exists(Application.persistentDataPath + "/achievements.dat"))
            {
                LoadAchievements();
            }
            else
            {
                // Appends rather than replaces, so this branch assumes the list is still empty. 40
                // matches the number of names each language adds and the number of entries
                // SaveAchievements copies.
                for (int t_ach = 0; t_ach < 40; t_ach++)
                {
                    m_achievementsStatus.Add(0);
                }
            }

            // Runs after the status list is ready but depends only on the translation setting. Any
            // language the switch does not handle leaves both text lists empty at first start.
            ChangeAchievementsLanguage();

            m_currentAchievementPanelID = 0;
            m_achievementPanels = 5;
        }

        /// <summary>
        /// Writes every flag to disk in one JSON object, overwriting the previous file. The loop
        /// copies only indexes 0 through 39, so the status list must hold at least 40 entries, and
        /// any entries past index 39 are left out of the file.
        /// </summary>
        public void SaveAchievements()
        {

            // JsonUtility cannot turn a bare list into top-level JSON, so the flags are copied
            // into this serializable wrapper first.
            Achievements t_achievements = new Achievements();

            for (int t_achStatus = 0; t_achStatus < 40; t_achStatus++)
            {
                t_achievements.m_achievementsStatus.Add(m_achievementsStatus[t_achStatus]);
            }

            // WriteAllText creates the file or truncates an existing one. An I/O failure
            // propagates to the caller; for UnlockAchievement that happens after the flag is
            // already set in memory and queued.
            File.WriteAllText(Application.persistentDataPath + "/achievements.dat", JsonUtility.ToJson(t_achievements));
        }

        /// <summary>
        /// Replaces the in-memory status list with the one from the file, keeping the file's
        /// length, which is not checked against 40. Callers must make sure the file exists, as
        /// _StartAchievementsManager does before calling.
        /// </summary>
        public void LoadAchievements()
        {

            // A missing file or malformed JSON makes ReadAllText or FromJson throw here, before
            // the current list is touched.
            Achievements t_loadedAchievements = JsonUtility.FromJson<Achievements>(File.ReadAllText(Application.persistentDataPath + "/achievements.dat"));

            // The deserialized list object itself is kept rather than copied element by element,
            // so the wrapper's list becomes the live status list.
            m_achievementsStatus = t_loadedAchievements.m_achievementsStatus;
        }

        /// <summary>
        /// Shows queued unlocks one at a time. Each name is displayed for three seconds, then the
        /// popup is hidden, the ID is dequeued, and a one-second gap follows before the next. The
        /// loop re-checks the queue count on every pass, so IDs added while it waits are shown by
        /// this same run. Example: two unlocks close together give popups at 0 s and 4 s, and the
        /// flag clears at about 8 s.
        /// </summary>
        IEnumerator AchievementUnlockedEvent()
        {

            // Set on the first synchronous step, before StartCoroutine returns, so
            // UnlockAchievement sees the coroutine as running right away.
            m_isUnlockingAchievements = true;

            while (m_achievementUnlockedQueue.Count > 0)
            {
                int t_queuedID = m_achievementUnlockedQueue[0];

                // The name is looked up when shown, not when queued, so a language change while
                // the ID waits shows the new translation.
                ObjectList.Instance.AchievementUnlockedNameText.text = m_achievementsNames[t_queuedID];

                ObjectList.Instance.AchievementPopup.gameObject.SetActive(true);

                // WaitForSeconds follows Time.timeScale, so the three seconds are scaled game
                // time.
                yield return new WaitForSeconds(3f);

                ObjectList.Instance.AchievementPopup.gameObject.SetActive(false);

                // Remove deletes the first matching value, which is the front entry read above.
                // UnlockAchievement queues an ID only while its flag is 0 and sets the flag to 1
                // in the same step.
                m_achievementUnlockedQueue.Remove(t_queuedID);

                // Gap between popups. The loop condition is tested again after it, so the flag
                // stays true through this wait even when the queue is already empty.
                yield return new WaitForSeconds(1f);
            }

            // Cleared only after the final one-second wait. An unlock that arrives during that
            // wait is added to the queue and caught by the loop check. An unlock after this line
            // starts a new coroutine.
            m_isUnlockingAchievements = false;
        }

        /// <summary>
        /// Steps back one page and redraws. On page 0 it does nothing, so a stray call cannot reach
        /// a negative page.
        /// </summary>
        public void PreviousAchievementPanel()
        {

            if (m_currentAchievementPanelID > 0)
            {
                m_currentAchievementPanelID--;

                UpdateAchievementPanel();
            }
        }

        /// <summary>
        /// Steps forward one page while below the last index. With five pages the last valid page
        /// is 4, so a call on page 4 changes nothing.
        /// </summary>
        public void NextAchievementPanel()
        {


            if (m_currentAchievementPanelID < m_achievementPanels - 1)
            {
                m_currentAchievementPanelID++;

                UpdateAchievementPanel();
            }
        }

        /// <summary>
        /// Fills the menu's text slots for the current page and sets the page buttons. Each case
        /// starts at a fixed ID offset (0, 8, 16, 24 or 32) and writes one achievement per slot, so
        /// the slot count taken from AchievementNamesText decides how many IDs each page shows.
        /// Example: with eight slots, page 2 shows IDs 16 to 23. Description colour marks state.
        /// </summary>
        void UpdateAchievementPanel()
        {

            // Running ID for the page's slots. Page 0 uses the slot index itself instead, which
            // gives the same IDs because its offset is 0.
            int t_achievementIncrement = 0;

            switch (m_currentAchievementPanelID)
            {
                case 0:

                    // The slot count comes from the name texts, and the description texts are
                    // indexed with the same value, so both UI lists need at least that many
                    // entries.
                    for (int t_ach = 0; t_ach < ObjectList.Instance.AchievementNamesText.Count; t_ach++)
                    {
                        ObjectList.Instance.AchievementNamesText[t_ach].text = m_achievementsNames[t_ach];

                        ObjectList.Instance.AchievementDescriptionsText[t_ach].text = m_achievementsDescriptions[t_ach];

                        // Only a flag of exactly 1 gets the unlocked colour; any other value,
                        // including 0, gets the locked colour.
                        if (m_achievementsStatus[t_ach] == 1)
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.UnlockedAchievementColor;
                        }
                        else
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.LockedAchievementColor;
                        }
                    }
                    break;
                case 1:

                    // Page 1 offset. Pages are laid out in steps of eight IDs, so pages 0 to 4
                    // cover IDs 0 to 39 when each page has eight slots.
                    t_achievementIncrement = 8;

                    for (int t_ach = 0; t_ach < ObjectList.Instance.AchievementNamesText.Count; t_ach++)
                    {
                        ObjectList.Instance.AchievementNamesText[t_ach].text = m_achievementsNames[t_achievementIncrement];

                        ObjectList.Instance.AchievementDescriptionsText[t_ach].text = m_achievementsDescriptions[t_achievementIncrement];

                        if (m_achievementsStatus[t_achievementIncrement] == 1)
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.UnlockedAchievementColor;
                        }
                        else
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.LockedAchievementColor;
                        }

                        // Advances in step with the slot index, so slot k on this page shows ID 8
                        // + k.
                        t_achievementIncrement++;
                    }
                    break;
                case 2:

                    // Page 2 starts at ID 16, so slot k shows ID 16 + k.
                    t_achievementIncrement = 16;

                    for (int t_ach = 0; t_ach < ObjectList.Instance.AchievementNamesText.Count; t_ach++)
                    {
                        ObjectList.Instance.AchievementNamesText[t_ach].text = m_achievementsNames[t_achievementIncrement];

                        ObjectList.Instance.AchievementDescriptionsText[t_ach].text = m_achievementsDescriptions[t_achievementIncrement];

                        if (m_achievementsStatus[t_achievementIncrement] == 1)
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.UnlockedAchievementColor;
                        }
                        else
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.LockedAchievementColor;
                        }

                        t_achievementIncrement++;
                    }
                    break;
                case 3:

                    // Page 3 starts at ID 24.
                    t_achievementIncrement = 24;

                    for (int t_ach = 0; t_ach < ObjectList.Instance.AchievementNamesText.Count; t_ach++)
                    {
                        ObjectList.Instance.AchievementNamesText[t_ach].text = m_achievementsNames[t_achievementIncrement];

                        ObjectList.Instance.AchievementDescriptionsText[t_ach].text = m_achievementsDescriptions[t_achievementIncrement];

                        if (m_achievementsStatus[t_achievementIncrement] == 1)
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.UnlockedAchievementColor;
                        }
                        else
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.LockedAchievementColor;
                        }

                        t_achievementIncrement++;
                    }
                    break;
                case 4:

                    // Last page starts at ID 32. With eight slots it ends at 39, the last ID that
                    // has a name and a flag.
                    t_achievementIncrement = 32;

                    for (int t_ach = 0; t_ach < ObjectList.Instance.AchievementNamesText.Count; t_ach++)
                    {
                        ObjectList.Instance.AchievementNamesText[t_ach].text = m_achievementsNames[t_achievementIncrement];

                        ObjectList.Instance.AchievementDescriptionsText[t_ach].text = m_achievementsDescriptions[t_achievementIncrement];

                        if (m_achievementsStatus[t_achievementIncrement] == 1)
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.UnlockedAchievementColor;
                        }
                        else
                        {
                            ObjectList.Instance.AchievementDescriptionsText[t_ach].color = ObjectList.Instance.LockedAchievementColor;
                        }

                        t_achievementIncrement++;
                    }
                    break;
            }

            // Button states follow the page index: on the first page only Next is usable, on the
            // last page only Previous, and on pages between them both.
            if (m_currentAchievementPanelID == 0)
            {
                ObjectList.Instance.PreviousAchievementPage.interactable = false;
                ObjectList.Instance.NextAchievementPage.interactable = true;
            }
            else
            {
                ObjectList.Instance.PreviousAchievementPage.interactable = true;

                // Uses >= rather than == so any index at or past the last page disables Next.
                if (m_currentAchievementPanelID >= m_achievementPanels - 1)
                {
                    ObjectList.Instance.NextAchievementPage.interactable = false;
                }
                else
                {
                    ObjectList.Instance.NextAchievementPage.interactable = true;
                }
            }
        }

        /// <summary>
        /// Tries to unlock achievement p_ID against the current game state. It does nothing unless
        /// the flag is 0, so it can be called repeatedly after any relevant event. Each case checks
        /// one condition. When it holds, the flag becomes 1, the ID is queued for the popup, the
        /// coroutine starts unless one is running, and the flags are saved. When it fails, nothing
        /// changes and a later call can succeed. p_ID must be a valid index into the status list.
        /// </summary>
        public void UnlockAchievement(int p_ID)
        {
            // Stays false for any ID without a matching case, so such IDs are never unlocked.
            bool t_UnlockAchievement = false;

            // Guard on exactly 0. An already unlocked ID is skipped without evaluating its
            // condition, which also keeps it from being queued or saved again.
            if (m_achievementsStatus[p_ID] == 0)
            {
                switch (p_ID)
                {
                    case 0:

                        if (ObjectList.Instance.MainManager.TutorialCompletionState == 1)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 1:

                        // This case counts only the first city's wins, while the 10, 25 and 50
                        // thresholds below add the counters of all three cities.
                        if (ObjectList.Instance.MainManager.CombatWonCity1 > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 2:

                        // Sum of wins across the three cities. Example: 4, 3 and 3 wins give 10
                        // and unlock this ID, while 4, 3 and 2 give 9 and do not.
                        if (ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3 >= 10)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 3:

                        if (ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3 >= 25)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 4:

                        if (ObjectList.Instance.MainManager.CombatWonCity1 + ObjectList.Instance.MainManager.CombatWonCity2 + ObjectList.Instance.MainManager.CombatWonCity3 >= 50)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 5:

                        if (ObjectList.Instance.MainManager.FirstTournamentWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 6:

                        if (ObjectList.Instance.MainManager.SecondTournamentWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 7:

                        if (ObjectList.Instance.MainManager.ThirdTournamentWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 8:

                        if (ObjectList.Instance.MainManager.SecondTournamentWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 9:

                        if (ObjectList.Instance.MainManager.FirstCityChampionWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 10:

                        if (ObjectList.Instance.MainManager.SecondCityChampionWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 11:

                        if (ObjectList.Instance.MainManager.ThirdCityChampionWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 12:

                        // Class checks read the save manager's current class, so the class in use
                        // at the moment of the call decides.
                        if (ObjectList.Instance.MainManager.ThirdTournamentWins > 0 && ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 13:

                        if (ObjectList.Instance.MainManager.ThirdTournamentWins > 0 && ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 14:

                        for (int t_armor = 0; t_armor < ObjectList.Instance.PlayerOwnedEquipment.Count; t_armor++)
                        {
                            // GetComponent returns null for items without Armor, and Unity's bool
                            // conversion makes that false, so other items are skipped. Any single
                            // armor piece at quality 1 or higher is enough, and the loop keeps
                            // scanning after a match without changing the result.
                            if (ObjectList.Instance.PlayerOwnedEquipment[t_armor].GetComponent<Armor>() && ObjectList.Instance.PlayerOwnedEquipment[t_armor].GetComponent<Armor>().ArmorQuality >= 1)
                            {
                                t_UnlockAchievement = true;
                            }
                        }
                        break;
                    case 15:

                        for (int t_armor = 0; t_armor < ObjectList.Instance.PlayerOwnedEquipment.Count; t_armor++)
                        {
                            // Same scan with quality 2 or higher. A quality 3 piece satisfies all
                            // three armor thresholds, but each ID still needs its own call to
                            // unlock.
                            if (ObjectList.Instance.PlayerOwnedEquipment[t_armor].GetComponent<Armor>() && ObjectList.Instance.PlayerOwnedEquipment[t_armor].GetComponent<Armor>().ArmorQuality >= 2)
                            {
                                t_UnlockAchievement = true;
                            }
                        }
                        break;
                    case 16:

                        for (int t_armor = 0; t_armor < ObjectList.Instance.PlayerOwnedEquipment.Count; t_armor++)
                        {
                            if (ObjectList.Instance.PlayerOwnedEquipment[t_armor].GetComponent<Armor>() && ObjectList.Instance.PlayerOwnedEquipment[t_armor].GetComponent<Armor>().ArmorQuality >= 3)
                            {
                                t_UnlockAchievement = true;
                            }
                        }
                        break;
                    case 17:

                        for (int t_weapon = 0; t_weapon < ObjectList.Instance.PlayerOwnedEquipment.Count; t_weapon++)
                        {
                            // Weapon counterpart of the armor scans, with thresholds 1, 2 and 3
                            // for IDs 17, 18 and 19.
                            if (ObjectList.Instance.PlayerOwnedEquipment[t_weapon].GetComponent<Weapon>() && ObjectList.Instance.PlayerOwnedEquipment[t_weapon].GetComponent<Weapon>().WeaponQuality >= 1)
                            {
                                t_UnlockAchievement = true;
                            }
                        }
                        break;
                    case 18:

                        for (int t_weapon = 0; t_weapon < ObjectList.Instance.PlayerOwnedEquipment.Count; t_weapon++)
                        {
                            if (ObjectList.Instance.PlayerOwnedEquipment[t_weapon].GetComponent<Weapon>() && ObjectList.Instance.PlayerOwnedEquipment[t_weapon].GetComponent<Weapon>().WeaponQuality >= 2)
                            {
                                t_UnlockAchievement = true;
                            }
                        }
                        break;
                    case 19:

                        for (int t_weapon = 0; t_weapon < ObjectList.Instance.PlayerOwnedEquipment.Count; t_weapon++)
                        {
                            if (ObjectList.Instance.PlayerOwnedEquipment[t_weapon].GetComponent<Weapon>() && ObjectList.Instance.PlayerOwnedEquipment[t_weapon].GetComponent<Weapon>().WeaponQuality >= 3)
                            {
                                t_UnlockAchievement = true;
                            }
                        }
                        break;
                    case 20:

                        // Strict comparisons shift the thresholds by one: > 0, > 2 and > 5 mean at
                        // least 1, 3 and 6 wins.
                        if (ObjectList.Instance.MainManager.BlacksmithChallengeWins > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 21:

                        if (ObjectList.Instance.MainManager.BlacksmithChallengeWins > 2)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 22:

                        if (ObjectList.Instance.MainManager.BlacksmithChallengeWins > 5)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 23:

                        if (ObjectList.Instance.MainManager.FirstTournamentWins > 0 && ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 24:

                        if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 25:

                        // Strict comparisons here too: > 1, > 9, > 19, > 29 and > 49 mean level 2,
                        // 10, 20, 30 and 50 or higher.
                        if (ObjectList.Instance.MainManager.CurrentLevel > 1)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 26:

                        if (ObjectList.Instance.MainManager.CurrentLevel > 9)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 27:

                        if (ObjectList.Instance.MainManager.CurrentLevel > 19)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 28:

                        if (ObjectList.Instance.MainManager.CurrentLevel > 29)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 29:

                        if (ObjectList.Instance.MainManager.CurrentLevel > 49)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    // These enum-based labels must differ from every numeric label in this switch,
                    // since C# rejects duplicate case values.
                    case (int)ACHIEVEMENTS.STATTRAINING:

                        // True when the available stat points are one short of a multiple of four.
                        // Example: 3 or 7 gives (n + 1) % 4 == 0 and unlocks, while 4 gives 5 % 4
                        // = 1 and does not.
                        if ((ObjectList.Instance.MainManager.StatsPointsAvailable + 1) % 4 == 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case (int)ACHIEVEMENTS.TALENTTRAINING:

                        if (ObjectList.Instance.Character.TalentPointsSpent > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case (int)ACHIEVEMENTS.UPGRADE:

                        // Either one of the two attack upgrades at exactly 1 is enough. The
                        // all-upgrades case below needs both of them plus the special attack.
                        if (ObjectList.Instance.Character.SlashThrowUpgrade == 1 || ObjectList.Instance.Character.StabUpgrade == 1)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case (int)ACHIEVEMENTS.SPECIALATTACK:

                        if (ObjectList.Instance.Character.SpecialAttackUpgrade == 1)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case (int)ACHIEVEMENTS.ALLUPGRADES:

                        if (ObjectList.Instance.Character.SlashThrowUpgrade == 1 && ObjectList.Instance.Character.StabUpgrade == 1 && ObjectList.Instance.Character.SpecialAttackUpgrade == 1)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 35:

                        // Potion counts are read from the alchemist menu at the moment of the
                        // call, and the check passes whenever at least one is held.
                        if (ObjectList.Instance.AlchimistMenu.HealthPotions > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 36:

                        if (ObjectList.Instance.AlchimistMenu.StaminaPotions > 0)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 37:

                        // City IDs pass only while the player is in that city at the moment of the
                        // call, so the call has to come after the location is updated.
                        if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 38:

                        if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                    case 39:

                        if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3)
                        {
                            t_UnlockAchievement = true;
                        }
                        break;
                }

                // Order matters here. The flag is set before queuing so a repeat call during the
                // popup is stopped by the guard. The ID is queued before the coroutine starts so
                // its first loop check finds it. Saving comes last so the file includes the new
                // flag.
                if (t_UnlockAchievement)
                {
                    m_achievementsStatus[p_ID] = 1;
                    m_achievementUnlockedQueue.Add(p_ID);

                    // Starts a coroutine only when none is running; a running one picks up this ID
                    // through its loop check.
                    if (!m_isUnlockingAchievements)
                    {
                        StartCoroutine(AchievementUnlockedEvent());
                    }

                    SaveAchievements();
                }
            }
        }

        /// <summary>
        /// Toggles the menu. On opening, the page is reset to 0 and the texts and buttons are
        /// filled before the panel is activated, so it never appears with the previous page's
        /// contents. Closing only hides it and leaves the page index for the next open to reset.
        /// </summary>
        public void AchievementMenu()
        {
            if (!ObjectList.Instance.AchievementPanel.gameObject.activeInHierarchy)
            {
                m_currentAchievementPanelID = 0;
                UpdateAchievementPanel();
                ObjectList.Instance.AchievementPanel.gameObject.SetActive(true);
            }
            else
            {
                ObjectList.Instance.AchievementPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Rebuilds the fixed UI labels and both text lists for the current language. Each handled
        /// language clears the lists and adds 40 name and description pairs in ID order, so list
        /// position equals achievement ID and must match the conditions in UnlockAchievement.
        /// Languages without a case leave every label and list as they were. Text already on screen
        /// is not refreshed here; the menu picks up new strings on its next redraw.
        /// </summary>
        public void ChangeAchievementsLanguage()
        {
            switch (ObjectList.Instance.TranslationManager.CurrentLanguage)
            {
                case e_Languages.ENGLISH:

                    ObjectList.Instance.AchievementUnlockedTitleText.text = "Achievement Unlocked:";
                    ObjectList.Instance.AchievementPanelTitleText.text = "Achievements";
                    ObjectList.Instance.LockedText.text = "Locked";
                    ObjectList.Instance.Unlockedtext.text = "Unlocked";
                    ObjectList.Instance.CloseAchievementPanelText.text = "Close";

                    // Cleared before refilling. Without clearing, the new entries would land at
                    // IDs 40 to 79 and every lookup would keep returning the previous language.
                    m_achievementsNames.Clear();
                    m_achievementsDescriptions.Clear();

                    // Pairs are added in ID order starting at 0. Inserting or removing a pair
                    // moves every later ID, and the change must be mirrored in the French block,
                    // the unlock conditions and the fixed count of 40.
                    m_achievementsNames.Add("Learning the basics!");
                    m_achievementsDescriptions.Add("Complete the tutorial.");
                    m_achievementsNames.Add("We have a winner!");
                    m_achievementsDescriptions.Add("Win your first combat.");
                    m_achievementsNames.Add("Becoming powerful!");
                    m_achievementsDescriptions.Add("Win 10 combats.");
                    m_achievementsNames.Add("Getting used to it!");
                    m_achievementsDescriptions.Add("Win 25 combats.");
                    m_achievementsNames.Add("One of the best!");
                    m_achievementsDescriptions.Add("Win 50 combats.");
                    m_achievementsNames.Add("A new Champion was born!");
                    m_achievementsDescriptions.Add("Win the tournament of Gladiator Peak.");
                    m_achievementsNames.Add("The two times Champion!");
                    m_achievementsDescriptions.Add("Win the tournament of Imperial City.");
                    m_achievementsNames.Add("Ultimate Champion!");
                    m_achievementsDescriptions.Add("Win the tournament of Royal Capital.");
                    m_achievementsNames.Add("300?");
                    m_achievementsDescriptions.Add("Unlock the Spartan class.");
                    m_achievementsNames.Add("Guess who got smashed?");
                    m_achievementsDescriptions.Add("Beat Titus in a duel.");
                    m_achievementsNames.Add("Poor feet!");
                    m_achievementsDescriptions.Add("Beat Spikecus in a duel.");
                    m_achievementsNames.Add("Better than the Emperor!");
                    m_achievementsDescriptions.Add("Beat the Emperor in a duel.");
                    m_achievementsNames.Add("Gladiator Master!");
                    m_achievementsDescriptions.Add("Beat the game with the Gladiator class.");
                    m_achievementsNames.Add("Spearman Master!");
                    m_achievementsDescriptions.Add("Beat the game with the Spearman class");
                    m_achievementsNames.Add("Small upgrade!");
                    m_achievementsDescriptions.Add("Upgrade any armor to Uncommon quality.");
                    m_achievementsNames.Add("Serious upgrade!");
                    m_achievementsDescriptions.Add("Upgrade any armor to Rare quality.");
                    m_achievementsNames.Add("The best of the best!");
                    m_achievementsDescriptions.Add("Upgrade any armor to Epic quality.");
                    m_achievementsNames.Add("Better weapon!");
                    m_achievementsDescriptions.Add("Upgrade any weapon to Uncommon quality.");
                    m_achievementsNames.Add("Even better weapon!");
                    m_achievementsDescriptions.Add("Upgrade any weapon to Rare quality.");
                    m_achievementsNames.Add("Dude, that’s Epic!");
                    m_achievementsDescriptions.Add("Upgrade any weapon to Epic quality.");
                    m_achievementsNames.Add("Not even close, baby!");
                    m_achievementsDescriptions.Add("Win the Blacksmith’s Challenge.");
                    m_achievementsNames.Add("Easy Challenge!");
                    m_achievementsDescriptions.Add("Win the Blacksmith’s Challenge, 3 times.");
                    m_achievementsNames.Add("Weapons Master");
                    m_achievementsDescriptions.Add("Win the Blacksmith’s Challenge, 6 times.");
                    m_achievementsNames.Add("Check my new move!");
                    m_achievementsDescriptions.Add("Unlock the Gladiator's special attack.");
                    m_achievementsNames.Add("This is going to be fun!");
                    m_achievementsDescriptions.Add("Unlock the Spartan's special attack.");
                    m_achievementsNames.Add("That was quick!");
                    m_achievementsDescriptions.Add("Reach level 2.");
                    m_achievementsNames.Add("Getting Experienced!");
                    m_achievementsDescriptions.Add("Reach level 10.");
                    m_achievementsNames.Add("Skilled fighter!");
                    m_achievementsDescriptions.Add("Reach level 20.");
                    m_achievementsNames.Add("Elite fighter!");
                    m_achievementsDescriptions.Add("Reach level 30.");
                    m_achievementsNames.Add("Legendary fighter!");
                    m_achievementsDescriptions.Add("Reach level 50.");
                    m_achievementsNames.Add("Practice makes perfect!");
                    m_achievementsDescriptions.Add("Train your first stat.");
                    m_achievementsNames.Add("Passives are great!");
                    m_achievementsDescriptions.Add("Spent your first talent point.");
                    m_achievementsNames.Add("Better technique!");
                    m_achievementsDescriptions.Add("Upgrade one of your attack.");
                    m_achievementsNames.Add("This will hurt a lot!");
                    m_achievementsDescriptions.Add("Upgrade your special attack.");
                    m_achievementsNames.Add("Full potential!");
                    m_achievementsDescriptions.Add("Have all your abilities upgraded.");
                    m_achievementsNames.Add("Just in case!");
                    m_achievementsDescriptions.Add("Buy a health potion.");
                    m_achievementsNames.Add("Small boost needed!");
                    m_achievementsDescriptions.Add("Buy a stamina potion.");
                    m_achievementsNames.Add("Where it all started!");
                    m_achievementsDescriptions.Add("Travel back to Gladiator Peak for the first time.");
                    m_achievementsNames.Add("Going outside the village!");
                    m_achievementsDescriptions.Add("Travel to Imperial City for the first time.");
                    m_achievementsNames.Add("Finally made it!");
                    m_achievementsDescriptions.Add("Travel to Royal Capital for the first time.");

                    break;
                case e_Languages.FRENCH:

                    // Sets the same five labels and the same 40 pairs in the same ID order as the
                    // English block; only the order of the label assignments differs, which has no
                    // effect.
                    ObjectList.Instance.AchievementPanelTitleText.text = "Succès";
                    ObjectList.Instance.LockedText.text = "Verrouillé";
                    ObjectList.Instance.Unlockedtext.text = "Déverrouillé";
                    ObjectList.Instance.AchievementUnlockedTitleText.text = "Succès déverrouillé:";
                    ObjectList.Instance.CloseAchievementPanelText.text = "Fermer";

                    m_achievementsNames.Clear();
                    m_achievementsDescriptions.Clear();

                    m_achievementsNames.Add("Apprendre les bases!");
                    m_achievementsDescriptions.Add("Compléter le tutoriel.");
                    m_achievementsNames.Add("Nous avons un gagnant!");
                    m_achievementsDescriptions.Add("Gagner votre premier combat.");
                    m_achievementsNames.Add("Sur la bonne voie!");
                    m_achievementsDescriptions.Add("Gagner 10 combats.");
                    m_achievementsNames.Add("On commence à s'y habituer!");
                    m_achievementsDescriptions.Add("Gagner 25 combats.");
                    m_achievementsNames.Add("Accro à la victoire!");
                    m_achievementsDescriptions.Add("Gagner 50 combats.");
                    m_achievementsNames.Add("Un nouveau Champion est né!");
                    m_achievementsDescriptions.Add("Gagner le tournoi de Gladiator Peak.");
                    m_achievementsNames.Add("Un c'est bien, mais deux c'est mieux!");
                    m_achievementsDescriptions.Add("Gagner le tournoi de la Cité Impériale.");
                    m_achievementsNames.Add("Champion Ultime!");
                    m_achievementsDescriptions.Add("Gagner le tournoi de la Capitale Royale.");
                    m_achievementsNames.Add("300?");
                    m_achievementsDescriptions.Add("Débloquer la classe du Spartan.");
                    m_achievementsNames.Add("Devinez qui s'est fait écrasé!");
                    m_achievementsDescriptions.Add("Vaincre Titus dans un duel.");
                    m_achievementsNames.Add("Aoutch! Mes pieds!");
                    m_achievementsDescriptions.Add("Vaincre Spikecus dans un duel.");
                    m_achievementsNames.Add("Meilleur que l'Empereur!");
                    m_achievementsDescriptions.Add("Vaincre l'Empereur.");
                    m_achievementsNames.Add("Maître du gladiateur!");
                    m_achievementsDescriptions.Add("Terminer le jeu avec la classe Gladiateur.");
                    m_achievementsNames.Add("Maître du spartiate!");
                    m_achievementsDescriptions.Add("Terminer le jeu avec la classe Spartiate.");
                    m_achievementsNames.Add("Petite amélioration!");
                    m_achievementsDescriptions.Add("Améliorer n'importe quelle armure en Peu Commun.");
                    m_achievementsNames.Add("Amélioration sérieuse!");
                    m_achievementsDescriptions.Add("Améliorer n'importe quelle armure en Rare.");
                    m_achievementsNames.Add("La crème de la crème!");
                    m_achievementsDescriptions.Add("Améliorer n'importe quelle armure en Épique.");
                    m_achievementsNames.Add("C'est un début!");
                    m_achievementsDescriptions.Add("Améliorer n'importe quelle arme en Peu Commun.");
                    m_achievementsNames.Add("Impressionnant!");
                    m_achievementsDescriptions.Add("Améliorer n'importe quelle arme en Rare.");
                    m_achievementsNames.Add("Dude, c'est Épique!");
                    m_achievementsDescriptions.Add("Améliorer n'importe quelle arme en Épique.");
                    m_achievementsNames.Add("Not even close, baby!");
                    m_achievementsDescriptions.Add("Gagner le défi du Forgeron.");
                    m_achievementsNames.Add("Trop facile!");
                    m_achievementsDescriptions.Add("Gagner le défi du Forgeron 3 fois.");
                    m_achievementsNames.Add("Maîtres des armes");
                    m_achievementsDescriptions.Add("Gagner le défi du Forgeron 6 fois.");
                    m_achievementsNames.Add("Copieur!");
                    m_achievementsDescriptions.Add("Débloquer l'attaque spéciale du Gladiateur.");
                    m_achievementsNames.Add("OP!");
                    m_achievementsDescriptions.Add("Débloquer l'attaque spéciale du Spartiate.");
                    m_achievementsNames.Add("C'était rapide!");
                    m_achievementsDescriptions.Add("Atteindre le niveau 2.");
                    m_achievementsNames.Add("Prendre de l'expérience!");
                    m_achievementsDescriptions.Add("Atteindre le niveau 10.");
                    m_achievementsNames.Add("Combattant d'expérience!");
                    m_achievementsDescriptions.Add("Atteindre le niveau 20.");
                    m_achievementsNames.Add("Combattant élite!");
                    m_achievementsDescriptions.Add("Atteindre le niveau 30.");
                    m_achievementsNames.Add("Combattant légendaire!");
                    m_achievementsDescriptions.Add("Atteindre le niveau 50.");
                    m_achievementsNames.Add("La pratique rend parfait!");
                    m_achievementsDescriptions.Add("Entraîner votre premier attribut.");
                    m_achievementsNames.Add("Les passifs, c'est merveilleux!");
                    m_achievementsDescriptions.Add("Utiliser votre premier point de talent.");
                    m_achievementsNames.Add("Meilleure technique!");
                    m_achievementsDescriptions.Add("Améliorer une de vos attaques.");
                    m_achievementsNames.Add("Ça va faire mal!");
                    m_achievementsDescriptions.Add("Améliorer votre attaque spéciale.");
                    m_achievementsNames.Add("Plein potentiel!");
                    m_achievementsDescriptions.Add("Avoir toute vos attaques d'améliorées.");
                    m_achievementsNames.Add("Juste au cas où!");
                    m_achievementsDescriptions.Add("Acheter une potion de vie.");
                    m_achievementsNames.Add("Petit boost requis!");
                    m_achievementsDescriptions.Add("Acheter une potion de stamina.");
                    m_achievementsNames.Add("Où tout à commencer!");
                    m_achievementsDescriptions.Add("Retourner à Gladiator Peak pour la première fois.");
                    m_achievementsNames.Add("Sortir du village!");
                    m_achievementsDescriptions.Add("Voyager à la Cité Impériale pour la première fois.");
                    m_achievementsNames.Add("Enfin arrivé!");
                    m_achievementsDescriptions.Add("Voyager à la Capitale Royale pour la première fois");

                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Wrapper that JsonUtility writes to and reads from the save file; the Serializable attribute
    /// lets Unity's serializer handle this plain class.
    /// </summary>
    [System.Serializable]
    public class Achievements
    {
        /// <summary>
        /// Must stay a public field with this name, because JsonUtility maps public fields by name
        /// and a renamed field would not be filled from existing save files.
        /// </summary>
        public List<int> m_achievementsStatus = new List<int>();
    }
}
