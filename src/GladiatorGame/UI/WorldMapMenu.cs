/*
 * Drives the world map's city panel. Choosing a city stores its id, opens the options panel and
 * names the city. It then checks, in order, the current location, the tournament unlocks and the
 * gold, writes a description in English or French, and enables or disables the TravelButton.
 * Travelling later reads the stored id, moves the player through the WorldMapManager and closes
 * the panel, but only outside combat. All UI and game state is reached through the ObjectList
 * singleton.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;

namespace GladiatorGame.UI
{
    using AI;
    using Pooling;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.SceneManagement;

    public class WorldMapMenu : MonoBehaviour
    {
        #region private members
        /// <summary>
        /// Id of the city last chosen in SelectedCityOptions, compared as an e_CITIES value cast to
        /// int; TravelToCitySelected sends it to ChangeCity. Starts at 0, the value of CITY1.
        /// </summary>
        private int m_selectedCityID = 0;
        /// <summary>
        /// Gold needed to travel, shown in the offer text and compared with GoldAmount; this class
        /// only reads it and takes no gold itself.
        /// </summary>
        private int m_travelCost = 50;
        #endregion

        #region accessor

        /// <summary>
        /// Exposes the travel cost to other code without a setter.
        /// </summary>
        public int TravelCost
        {
            get
            {
                return m_travelCost;
            }
        }

        #endregion

        /// <summary>
        /// Fills the options panel for one city. The id is stored before any check, so even a city
        /// the player can't travel to becomes the selected one. An id outside the three cities
        /// leaves the name text as it was and, since it matches neither the current location nor
        /// the locked cities, falls through to the gold branches.
        /// </summary>
        public void SelectedCityOptions(int p_cityID)
        {
            m_selectedCityID = p_cityID;
            ObjectList.Instance.WorldMapOptionsMenuImage.gameObject.SetActive(true);
            switch (p_cityID)
            {
                case (int)e_CITIES.CITY1:
                    
                    // Gladiator Peak is used in both languages, so this case has no language
                    // check.
                    ObjectList.Instance.CityNameText.text = "Gladiator Peak";
                    break;
                case (int)e_CITIES.CITY2:
                    
                    // Any language other than English falls through to French.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.CityNameText.text = "Imperial City";
                    else
                        ObjectList.Instance.CityNameText.text = "Cité Impériale";
                    break;
                case (int)e_CITIES.CITY3:
                    
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.CityNameText.text = "Royal Capital";
                    else
                        ObjectList.Instance.CityNameText.text = "Capitale Royale";
                    break;
            }



            // Branches are tried in order and the first match wins: the current city, then the
            // unlock rules for cities 2 and 3, then gold. Because the lock checks come before
            // gold, a player with enough gold still can't pick a locked city.
            if (p_cityID == (int)ObjectList.Instance.WorldMapManager.CurrentCityLocation)
            {
                ObjectList.Instance.TravelButton.interactable = false;
                // Switches on the current location, which equals p_cityID here, and shows that
                // city's combat, tournament and champion win counts; travel stays disabled since
                // the player is already there.
                switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                {
                    case e_CITIES.CITY1:
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.CityDescriptionText.text = "Combats won in Gladiator Peak: " + ObjectList.Instance.MainManager.CombatWonCity1 + "\nGladiator Peak Tournament wins: " + ObjectList.Instance.MainManager.FirstTournamentWins + "\nGladiator Peak Champion wins: " + ObjectList.Instance.MainManager.FirstCityChampionWins;
                        else
                            ObjectList.Instance.CityDescriptionText.text = "Combats gagnés dans Gladiator Peak: " + ObjectList.Instance.MainManager.CombatWonCity1 + "\nTournois gagnés dans Gladiator Peak: " + ObjectList.Instance.MainManager.FirstTournamentWins + "\nVictoires contre le Champion de Gladiator Peak: " + ObjectList.Instance.MainManager.FirstCityChampionWins;
                        break;
                    case e_CITIES.CITY2:
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.CityDescriptionText.text = "Combats won in Imperial City: " + ObjectList.Instance.MainManager.CombatWonCity2 + "\nImperial City Tournament wins: " + ObjectList.Instance.MainManager.SecondTournamentWins + "\nImperial City Champion wins: " + ObjectList.Instance.MainManager.SecondCityChampionWins;
                        else
                            ObjectList.Instance.CityDescriptionText.text = "Combats gagnés dans la Cité Impériale: " + ObjectList.Instance.MainManager.CombatWonCity2 + "\nTournois gagnés dans la Cité Impériale: " + ObjectList.Instance.MainManager.SecondTournamentWins + "\nVictoires contre le Champion de la Cité Impériale: " + ObjectList.Instance.MainManager.SecondCityChampionWins;
                        break;
                    case e_CITIES.CITY3:
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.CityDescriptionText.text = "Combats won in Royal Capital: " + ObjectList.Instance.MainManager.CombatWonCity3 + "\nRoyal Capital Tournament wins: " + ObjectList.Instance.MainManager.ThirdTournamentWins + "\nRoyal Capital Champion wins: " + ObjectList.Instance.MainManager.ThirdCityChampionWins;
                        else
                            ObjectList.Instance.CityDescriptionText.text = "Combats gagnées dans la Capitale Royale: " + ObjectList.Instance.MainManager.CombatWonCity3 + "\nTournois gagnés dans la Capitale Royale: " + ObjectList.Instance.MainManager.ThirdTournamentWins + "\nVictoires contre le Champion de la Capitale Royale: " + ObjectList.Instance.MainManager.ThirdCityChampionWins;
                        break;
                }
            }
            else if (p_cityID == (int)e_CITIES.CITY2 && ObjectList.Instance.MainManager.FirstTournamentWins < 1)
            {
                // Imperial City stays locked until FirstTournamentWins is at least 1; Gladiator
                // Peak has no such rule.
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.CityDescriptionText.text = "I can't bring you to Imperial City yet. You need to win the tournament from Gladiator Peak first!";
                else
                    ObjectList.Instance.CityDescriptionText.text = "Je ne peux pas vous emener à la Cité Impériale. Vous devez d'abord gagner le tournoi de Gladiateur Peak!";
                ObjectList.Instance.TravelButton.interactable = false;
            }
            else if (p_cityID == (int)e_CITIES.CITY3 && ObjectList.Instance.MainManager.SecondTournamentWins < 1)
            {
                // Likewise, Royal Capital needs at least one win of Imperial City's tournament,
                // counted in SecondTournamentWins.
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.CityDescriptionText.text = "I can't bring you to the Royal Capital yet. You need to win the tournament from Imperial City first!";
                else
                    ObjectList.Instance.CityDescriptionText.text = "Je ne peux pas vous emener à la Capitale Royale. Vous devez d'abord gagner le tournoi de la Cité Impériale!";
                ObjectList.Instance.TravelButton.interactable = false;
            }
            else if (ObjectList.Instance.MainManager.GoldAmount >= m_travelCost)
            {
                // Reached only for an unlocked city other than the current one. The check is
                // inclusive: with a cost of 50, 50 gold enables travel and 49 goes to the branch
                // below.
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.CityDescriptionText.text = "Do you want to travel to this city? The cost for the expenses is " + m_travelCost + " golds.";
                else
                    ObjectList.Instance.CityDescriptionText.text = "Voulez-vous voyager juqu'à cette ville? Le coût pour les dépenses est de " + m_travelCost + " pièces d'or.";
                ObjectList.Instance.TravelButton.interactable = true;
            }
            else
            {
                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                    ObjectList.Instance.CityDescriptionText.text = "You don't have enough golds to travel!";
                else
                    ObjectList.Instance.CityDescriptionText.text = "Vous n'avez pas assez de pièces d'or pour voyager!";
                ObjectList.Instance.TravelButton.interactable = false;
            }
        }

        /// <summary>
        /// Moves to the stored city unless a combat is running, in which case it does nothing and
        /// the panel stays open. It acts on m_selectedCityID as left by the last
        /// SelectedCityOptions call, with no gold or unlock check of its own. After ChangeCity the
        /// options panel is hidden, then WorldMapManager.WorldMapMenu is called.
        /// </summary>
        private void TravelToCitySelected()
        {
            if (!ObjectList.Instance.MainManager.CombatIsOn)
            {
                ObjectList.Instance.WorldMapManager.ChangeCity(m_selectedCityID);
                ObjectList.Instance.WorldMapOptionsMenuImage.gameObject.SetActive(false);
                ObjectList.Instance.WorldMapManager.WorldMapMenu();
            }
        }

    } //Class
} //Namespace
