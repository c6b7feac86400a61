/*
 * Switches which of three city interiors is shown, and opens or closes the world map menu. Start
 * follows a fixed child path from the scene root to the guard container and fills one guard list
 * per city. ChangeCity then hides the shown city object from ObjectList.Instance.Cities along with
 * its guards, shows the requested city, records it in m_currentCityLocation and unlocks an
 * achievement. The second and third cities open only once the matching tournament win count is
 * above zero. WorldMapMenu labels the map from the location that ChangeCity last recorded.
 */
using System.Collections.Generic;
using UnityEngine;
using GladiatorGame.Others;

namespace GladiatorGame.Manager
{
    public class WorldMapManager : MonoBehaviour
    {
        /// <summary>
        /// Holds the enum's default value until ChangeCity assigns it. It changes only inside
        /// ChangeCity, and WorldMapMenu and Gate read it through CurrentCityLocation.
        /// </summary>
        private e_CITIES m_currentCityLocation;
        /// <summary>
        /// Each guard list gets four objects, filled once in Start. The whole list is shown or
        /// hidden whenever its city is.
        /// </summary>
        private List<GameObject> m_city1GuardSet = new List<GameObject>();
        private List<GameObject> m_city2GuardSet = new List<GameObject>();
        private List<GameObject> m_city3GuardSet = new List<GameObject>();
        /// <summary>
        /// The container that every guard path starts from; it is only used to find the twelve
        /// guard objects in Start.
        /// </summary>
        private GameObject m_guard;

        // Init variables.
        private void Start()
        {
            // These are fixed child indices from the scene root, so reordering the hierarchy above
            // the guards makes this reach the wrong object or fail.
            m_guard = transform.root.GetChild(6).GetChild(3).GetChild(1).GetChild(2).gameObject;

            // Set the references to the Guards game objects within the scene.
            m_city1GuardSet.Add(m_guard.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).gameObject);
            // The four paths are the same for all three cities and differ only in the last child
            // index: 0 for city 1, 1 for city 2 and 2 for city 3. So guard i of each list shares
            // its parent with guard i of the other lists.
            m_city1GuardSet.Add(m_guard.transform.GetChild(0).GetChild(1).GetChild(0).gameObject);
            m_city1GuardSet.Add(m_guard.transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).gameObject);
            m_city1GuardSet.Add(m_guard.transform.GetChild(2).GetChild(0).GetChild(2).GetChild(0).gameObject);
            m_city2GuardSet.Add(m_guard.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(1).gameObject);
            m_city2GuardSet.Add(m_guard.transform.GetChild(0).GetChild(1).GetChild(1).gameObject);
            m_city2GuardSet.Add(m_guard.transform.GetChild(1).GetChild(0).GetChild(2).GetChild(1).gameObject);
            m_city2GuardSet.Add(m_guard.transform.GetChild(2).GetChild(0).GetChild(2).GetChild(1).gameObject);
            m_city3GuardSet.Add(m_guard.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(2).gameObject);
            m_city3GuardSet.Add(m_guard.transform.GetChild(0).GetChild(1).GetChild(2).gameObject);
            m_city3GuardSet.Add(m_guard.transform.GetChild(1).GetChild(0).GetChild(2).GetChild(2).gameObject);
            m_city3GuardSet.Add(m_guard.transform.GetChild(2).GetChild(0).GetChild(2).GetChild(2).gameObject);
        }

        /// <summary>
        /// Change the city interior.
        /// </summary>
        /// <param name="p_cityID"> The new city in which we want to go, should be same ID has in enum e_CITIES.</param>
        public void ChangeCity(int p_cityID)
        {
            // Saved before the switch so the charge check can tell whether any case moved the
            // player. For example, asking for city 2 with zero first-tournament wins leaves both
            // values equal, so nothing is charged.
            e_CITIES t_previousCity = m_currentCityLocation;
            // Any ID outside 0 to 2 skips every case, yet the blacksmith refresh below still runs.
            switch (p_cityID)
            {
                // City 1.
                case (int)e_CITIES.CITY1:
                    // Asking for the current city does nothing here: no objects are toggled and no
                    // achievement is unlocked, and through t_previousCity no charge is made.
                    if (m_currentCityLocation != e_CITIES.CITY1)
                    {
                        // Of the other two cities, only the first active one found in index order
                        // is hidden, together with its guard list.
                        if (ObjectList.Instance.Cities[1].activeInHierarchy)
                        {
                            ObjectList.Instance.Cities[1].SetActive(false);
                            for (int i = 0; i < m_city2GuardSet.Count; i++)
                            {
                                m_city2GuardSet[i].SetActive(false);
                            }
                        }
                        else if (ObjectList.Instance.Cities[2].activeInHierarchy)
                        {
                            ObjectList.Instance.Cities[2].SetActive(false);
                            for (int i = 0; i < m_city3GuardSet.Count; i++)
                            {
                                m_city3GuardSet[i].SetActive(false);
                            }
                        }
                        // CITY1 maps to Cities[0] and m_city1GuardSet, CITY2 to Cities[1] and
                        // CITY3 to Cities[2].
                        ObjectList.Instance.Cities[0].SetActive(true);
                        for (int i = 0; i < m_city1GuardSet.Count; i++)
                        {
                            m_city1GuardSet[i].SetActive(true);
                        }
                        m_currentCityLocation = e_CITIES.CITY1;
                        // Called on every successful arrival, not just the first; what a repeated
                        // unlock does is decided by AchievementsManager.
                        ObjectList.Instance.AchievementsManager.UnlockAchievement(37);
                    }
                    break;
                case (int)e_CITIES.CITY2:
                    // City 2 stays locked until FirstTournamentWins is above zero. A locked
                    // request falls through to the blacksmith refresh without moving; city 3 below
                    // uses SecondTournamentWins the same way.
                    if (ObjectList.Instance.MainManager.FirstTournamentWins > 0 && m_currentCityLocation != e_CITIES.CITY2)
                    {
                        if (ObjectList.Instance.Cities[0].activeInHierarchy)
                        {
                            ObjectList.Instance.Cities[0].SetActive(false);
                            for (int i = 0; i < m_city1GuardSet.Count; i++)
                            {
                                m_city1GuardSet[i].SetActive(false);
                            }
                        }
                        else if (ObjectList.Instance.Cities[2].activeInHierarchy)
                        {
                            ObjectList.Instance.Cities[2].SetActive(false);
                            for (int i = 0; i < m_city3GuardSet.Count; i++)
                            {
                                m_city3GuardSet[i].SetActive(false);
                            }
                        }
                        ObjectList.Instance.Cities[1].SetActive(true);
                        for (int i = 0; i < m_city2GuardSet.Count; i++)
                        {
                            m_city2GuardSet[i].SetActive(true);
                        }
                        m_currentCityLocation = e_CITIES.CITY2;
                        ObjectList.Instance.AchievementsManager.UnlockAchievement(38);
                    }
                    break;
                case (int)e_CITIES.CITY3:
                    if (ObjectList.Instance.MainManager.SecondTournamentWins > 0 && m_currentCityLocation != e_CITIES.CITY3)
                    {
                        if (ObjectList.Instance.Cities[0].activeInHierarchy)
                        {
                            ObjectList.Instance.Cities[0].SetActive(false);
                            for (int i = 0; i < m_city1GuardSet.Count; i++)
                            {
                                m_city1GuardSet[i].SetActive(false);
                            }
                        }
                        else if (ObjectList.Instance.Cities[1].activeInHierarchy)
                        {
                            ObjectList.Instance.Cities[1].SetActive(false);
                            for (int i = 0; i < m_city2GuardSet.Count; i++)
                            {
                                m_city2GuardSet[i].SetActive(false);
                            }
                        }
                        ObjectList.Instance.Cities[2].SetActive(true);
                        for (int i = 0; i < m_city3GuardSet.Count; i++)
                        {
                            m_city3GuardSet[i].SetActive(true);
                        }
                        m_currentCityLocation = e_CITIES.CITY3;
                        ObjectList.Instance.AchievementsManager.UnlockAchievement(39);
                    }
                    break;
            }
            // The travel charge is skipped while a save is loading, so restoring the saved city
            // costs nothing, and when no city changed (locked, already current or invalid ID).
            if (!ObjectList.Instance.SaveManager.IsLoading && m_currentCityLocation != t_previousCity)
            {
                ObjectList.Instance.MainManager.GoldSpent(2);
            }
            // Both coroutines run on this component on every call, first with false and then with
            // true. StartCoroutine runs each one up to its first yield at once, so the false
            // call's opening steps finish before the true call starts. Both stop if this object is
            // disabled.
            StartCoroutine(ObjectList.Instance.BlacksmithReference.ChangeWeaponBeingHammered(false));
            StartCoroutine(ObjectList.Instance.BlacksmithReference.ChangeWeaponBeingHammered(true));
        }

        /// <summary>
        /// Open or close the world map menu.
        /// </summary>
        public void WorldMapMenu()
        {
            // The menu's own active state decides the branch, so each call flips the menu open or
            // closed.
            if (!ObjectList.Instance.WorldMapMenuImage.gameObject.activeInHierarchy)
            {
                // Opening moves the help button to the spot of the options button, which is hidden
                // a few lines below. Closing puts it back at HelpButtonOriginalPos.
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.OptionsButton.transform.position;
                ObjectList.Instance.WorldMapMenuImage.gameObject.SetActive(true);
                ObjectList.Instance.Joystick.gameObject.SetActive(false);
                // Only entry 0 of GoldAmountText is toggled; any other entries stay as they are.
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(false);

                // A location that matches no case leaves the previous label text in place.
                switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                {
                    case e_CITIES.CITY1:
                        // Every language other than English gets the French text.
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.CurrentLocationText.text = "Current Location: Gladiator Peak";
                        }
                        else
                        {
                            ObjectList.Instance.CurrentLocationText.text = "Location actuelle: Gladiator Peak";
                        }
                        break;
                    case e_CITIES.CITY2:
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.CurrentLocationText.text = "Current Location: Imperial City";
                        }
                        else
                        {
                            ObjectList.Instance.CurrentLocationText.text = "Location actuelle: Cité Impériale";
                        }
                        break;
                    case e_CITIES.CITY3:
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        {
                            ObjectList.Instance.CurrentLocationText.text = "Current Location: Royal Capital";
                        }
                        else
                        {
                            ObjectList.Instance.CurrentLocationText.text = "Location actuelle: Capitale Royale";
                        }
                        break;
                }
            }
            else
            {
                ObjectList.Instance.HelpButton.GetComponent<RectTransform>().transform.position = ObjectList.Instance.HelpButtonOriginalPos;
                ObjectList.Instance.WorldMapMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.Joystick.gameObject.SetActive(true);
                ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(true);
                ObjectList.Instance.TotalGoldImage.gameObject.SetActive(true);
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);
            }
            // Runs for both opening and closing, after the UI has been switched.
            ObjectList.Instance.MainManager.MenuHandler(4);
        }

        public e_CITIES CurrentCityLocation
        {
            get { return m_currentCityLocation; }
        }

        /// <summary>
        /// These getters return the live lists, not copies, so a caller that adds or removes
        /// entries changes what ChangeCity toggles.
        /// </summary>
        public List<GameObject> City1GuardSet
        {
            get { return m_city1GuardSet; }
        }

        public List<GameObject> City2GuardSet
        {
            get { return m_city2GuardSet; }
        }

        public List<GameObject> City3GuardSet
        {
            get { return m_city3GuardSet; }
        }
    }
}
