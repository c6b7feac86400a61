/*
 * Runs the game's tutorial and help panels. It writes English or French text into one shared
 * TutorialText and shows one shared TutorialPanel, turning on a different set of that panel's five
 * buttons for each mode. The combat tutorial runs as numbered stages: TutorialRequest asks the
 * player whether to take part, CombatInfoPanel writes the text for a stage and changes which
 * attack buttons can be pressed, and CloseCombatInfoPanel hides the panel. If the stage is still 0
 * when the panel closes, CloseCombatInfoPanel starts a coroutine that opens stage 1 one second
 * later. The general help mode pages through a set of texts picked by MainManager.HelpPanelID:
 * PreviousInfoPanel and NextInfoPanel move m_currentPanelID, and UpdateInfoText redraws the page
 * and the paging buttons. All UI elements and other managers are reached through
 * ObjectList.Instance, and the stage, the revive count and the reading flag are exposed read-only.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using GladiatorGame.Manager;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// Holds the tutorial state between calls. Only this class's own methods change these fields.
    /// The combat mode, the request and the general help mode all share TutorialPanel and
    /// TutorialText, so opening one mode replaces the text and button set of whichever was shown
    /// before.
    /// </summary>
    public class TutorialManager : MonoBehaviour
    {
        /// <summary>
        /// The fight stage.
        /// </summary>
        int m_fightStage;
        /// <summary>
        /// The combat revives.
        /// </summary>
        int m_combatRevives;
        /// <summary>
        /// The current panel I.
        /// </summary>
        int m_currentPanelID;  
        /// <summary>
        /// The panels amount.
        /// </summary>
        int m_panelsAmount;
        /// <summary>
        /// The reading instruction.
        /// </summary>
        bool m_isReadingInstruction;
        /// <summary>
        /// The in shop.
        /// </summary>
        bool m_isInShop;

        /// <summary>
        /// Tutorials request.
        /// </summary>
        public void TutorialRequest()
        {
            // Any value of CurrentLanguage other than ENGLISH falls into the French branch, here
            // and in every text below, so supporting another language needs a new branch at each
            // of these checks.
            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
            {
                ObjectList.Instance.TutorialText.text = "Will you take part in the tutorial to show you the basics of the game combat? (You will gain a reward!)";
            }
            else
            {
                ObjectList.Instance.TutorialText.text = "Voulez-vous prendre part au tutoriel pour vous montrer les bases du combat? (Vous allez recevoir une récompense!)";
            }
            // Only buttons 0 and 1 are shown for this question, and indexes 2 to 4 are hidden so
            // the buttons of the other modes cannot be pressed. TutorialPanelButtons must hold at
            // least five entries, or these lines throw an index error.
            ObjectList.Instance.TutorialPanel.gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[0].gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[1].gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[2].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[3].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[4].gameObject.SetActive(false);
            // The help button is hidden while the question is up. This method does not bring it
            // back; CloseCombatInfoPanel does, but only when no combat is on or starting.
            ObjectList.Instance.HelpButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Combats the info panel.
        /// </summary>
        /// <param name="p_id">P identifier.</param>
        public void CombatInfoPanel(int p_id)
        {
            // Each id picks one step of the combat tutorial: ids 0 to 3 are the fight stages and
            // set m_fightStage, 4 is a revive with a hint, and 5 is the closing message. An id
            // outside 0 to 5 matches no case, so the common setup after the switch still opens the
            // panel, showing whatever text was written last.
            switch (p_id)
            {
                case 0:
                    // Stage 0 resets the tutorial. m_fightStage at 0 is what makes
                    // CloseCombatInfoPanel start StartFirstStage, and the revive count is reset to
                    // 2 so case 4 starts from its first hint.
                    m_fightStage = 0;
                    m_combatRevives = 2;
                    // The total gold image and the first gold amount text are hidden for the
                    // tutorial, and nothing in this class shows them again.
                    ObjectList.Instance.TotalGoldImage.gameObject.SetActive(false);
                    ObjectList.Instance.GoldAmountText[0].gameObject.SetActive(false);
                    // The text is chosen by the language at the moment the panel opens. Nothing in
                    // this class redraws it if the language changes while the panel is open.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.TutorialText.text = "Welcome to the arena! This is where you'll spend most of your time. Defeating ennemies will grant experience and" +
                            " winning matches will grant golds!";
                    else
                        ObjectList.Instance.TutorialText.text = "Bienvenue dans l'Arène! C'est ici que vous allez passer une bonne partie de votre temps à gagner de l'expérience" +
                            " et des pièces d'or!";

                    break;
                case 1:
                    // Stage 1 locks one attack button so that only the other attack can be used.
                    // The lock stays in place until stage 2 or 3 sets the buttons again, because
                    // cases 0, 4 and 5 never touch them.
                    m_fightStage = 1;
                    // The hero class is read from SaveManager at each call rather than stored
                    // here. Every class other than GLADIATOR takes the Spartan branch.
                    if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "The first attack of the Gladiator is the Slash. Go to the middle of the arena and defeat your opponent with Slash!";
                        else
                            ObjectList.Instance.TutorialText.text = "La première attaque du Gladiateur est le Slash. Allez vaincre votre ennemi, qui se situe dans le milieu de l'Arène, avec votre Slash";

                        // For the Gladiator, Attack2Button is locked and Attack1Button is left in
                        // whatever state it was already in.
                        ObjectList.Instance.Attack2Button.interactable = false;
                    }
                    else
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "One of the abilities of the Spartan is being able to throw his spear to hit enemies. Defeat the AI in the middle with your Throw!";
                        else
                            ObjectList.Instance.TutorialText.text = "Une des habiletés du Spartiate est d'être capable de lancer sa lance pour atteindre des ennemis. Utilisez votre Lancer pour vaincre l'ennemi dans le milieu!";

                        // For the other class, the lock is reversed: Attack1Button is locked and
                        // Attack2Button is left as it was.
                        ObjectList.Instance.Attack1Button.interactable = false;
                    }

                    break;
                case 2:
                    // Stage 2 swaps the locks. Both buttons are set explicitly here, so the result
                    // does not depend on their earlier state: the Gladiator ends with only
                    // Attack2Button usable, and the Spartan with only Attack1Button.
                    m_fightStage = 2;
                    if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "The second attack of the Gladiator is the Stab. Defeat the opponent that is coming towards you with Stab!";
                        else
                            ObjectList.Instance.TutorialText.text = "La deuxième attaque du Gladiateur est le Stab. Utilisez votre Stab pour vaincre l'ennemi qui se dirige vers vous!";

                        // After stage 1, which locked Attack2Button, these two lines leave the
                        // Gladiator with the opposite button available.
                        ObjectList.Instance.Attack1Button.interactable = false;
                        ObjectList.Instance.Attack2Button.interactable = true;
                    }
                    else
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "The main attack of the Spartan is the Stab. Use your Stab to defeat the enemy that is coming towards you!";
                        else
                            ObjectList.Instance.TutorialText.text = "L'attaque principale du Spartiate est le Stab. Utilisez votre Stab pour vaincre l'ennemi qui se dirige vers vous!";

                        // For the Spartan, the button locked in stage 1 becomes usable and the
                        // other one is locked.
                        ObjectList.Instance.Attack1Button.interactable = true;
                        ObjectList.Instance.Attack2Button.interactable = false;
                    }
                    break;
                case 3:
                    // Stage 3 sets only one button to true in each branch. The other button keeps
                    // the true value stage 2 gave it, so after stages 1 to 3 in order both attacks
                    // are usable for either class.
                    m_fightStage = 3;
                    if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "You will now face two gladiators at the same time." +
                                " Don't forget you can push enemies that are too close of you by pressing on them!";
                        else
                            ObjectList.Instance.TutorialText.text = "Vous allez maintenant affronter deux gladiateurs. " +
                                "N'oubliez pas que vous pouvez appuyez sur les ennemis trop près de vous pour les pousser!";
                        // Re-enables the button that stage 2 locked for the Gladiator. No special
                        // attack button is shown in this branch.
                        ObjectList.Instance.Attack1Button.interactable = true;
                    }
                    else
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "The good thing with the Spartan is that you get to use his special attack right away!" +
                                " Use it when close to ennemies to easily defeat them!";
                        else
                            ObjectList.Instance.TutorialText.text = "La bonne chose avec le Spartiate est que vous pouvez utiliser son attaque spéciale dès le début! " +
                                "Utilisez la à proximité des ennemis pour facilement les vaincres!";
                        // The Spartan gets the button locked in stage 2 back and also has the
                        // special attack button shown. An achievement is unlocked through
                        // AchievementsManager with id 24 each time this branch runs.
                        ObjectList.Instance.Attack2Button.interactable = true;
                        ObjectList.Instance.SpecialAttackButton.gameObject.SetActive(true);
                        ObjectList.Instance.AchievementsManager.UnlockAchievement(24);
                    }
                    break;
                case 4:
                    // Case 4 does not change m_fightStage. The hint is picked by the revives left
                    // before the decrement below: with 2 left, the dodge-or-block hint is shown
                    // and the count drops to 1; with 1 left, the last-revive hint is shown and the
                    // count drops to 0. With any other count, no text is written, but the
                    // decrement and the restore still run.
                    if (m_combatRevives == 2)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "You are taking too much damage" +
                                ", try dodging or blocking incoming attacks!";
                        else
                            ObjectList.Instance.TutorialText.text = "Vous prenez beaucoup trop de dégâts" +
                                ", essayez d'éviter ou de bloquer les attaques des ennemis!";
                    }
                    else if (m_combatRevives == 1)
                    {
                        if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                            ObjectList.Instance.TutorialText.text = "This is your last revive." +
                                " If you are having trouble aiming your attacks, try enabling auto target in the Settings panel!";
                        else
                            ObjectList.Instance.TutorialText.text = "Ceci est votre dernière chance." +
                                    " Si vous avez de la difficulté à toucher vos cible avec vos attaques, essayez d'activer l'option Auto Focus dans le menu Options!";
                    }
                    // The decrement happens after the hint is chosen, so CombatRevives read after
                    // this call is one less than the value that picked the text.
                    m_combatRevives--;
                    // The restore is sent by name with Unity's SendMessage to the Character
                    // object, so it reaches a method called RestoreHealthStamina on that object's
                    // components. Renaming that method breaks this call without a compile error.
                    ObjectList.Instance.Character.SendMessage("RestoreHealthStamina");
                    break;
                case 5:
                    // The closing message leaves m_fightStage and the attack buttons as stage 3
                    // left them. Only the text and the common panel setup below run.
                    if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                        ObjectList.Instance.TutorialText.text = "You completed the combat tutorial!" +
                            " IF you ever need more help, use the HELP button in the top right corner of your screen in the town or when talking to a NPC to get more information.";
                    else
                        ObjectList.Instance.TutorialText.text = "Vous avez terminé le tutoriel de combat!" +
                            "Si vous avez besoin de plus d'aide, utilisez le bouton AIDE dans le coin supérieur droit de votre écran dans la ville ou lorsque vous parlez à un PNJ pour obtenir plus d'informations.";
                    break;
            }

            // Every id, matched or not, ends here. IsReadingInstruction becomes true and stays
            // true until CloseCombatInfoPanel clears it.
            m_isReadingInstruction = true;
            // The panel is shown after the text is written. Only button 2 is visible in this mode,
            // and the request buttons and paging buttons are hidden.
            ObjectList.Instance.TutorialPanel.gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[0].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[1].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[2].gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[3].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[4].gameObject.SetActive(false);
        }

        /// <summary>
        /// Generals the info panel.
        /// </summary>
        public void GeneralInfoPanel()
        {
            // Setting the stage to 1 before the panel opens keeps CloseCombatInfoPanel from
            // starting the first combat stage when help is closed, because that coroutine only
            // starts at stage 0. This also overwrites any stage the combat tutorial had reached.
            m_fightStage = 1;
            // Every opening starts at the first page. UpdateInfoText must run before the paging
            // methods are used, because it is what sets m_panelsAmount for the current
            // HelpPanelID.
            m_currentPanelID = 0;
            UpdateInfoText();
            ObjectList.Instance.TutorialPanel.gameObject.SetActive(true);
            // Unlike the combat mode, buttons 2, 3 and 4 are all shown here. Button 2 is the one
            // also used by the combat panels, and buttons 3 and 4 have just had their interactable
            // state set by UpdateInfoText according to the page position.
            ObjectList.Instance.TutorialPanelButtons[0].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[1].gameObject.SetActive(false);
            ObjectList.Instance.TutorialPanelButtons[2].gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[3].gameObject.SetActive(true);
            ObjectList.Instance.TutorialPanelButtons[4].gameObject.SetActive(true);
            // The options and help buttons are hidden while help is being read, and
            // CloseCombatInfoPanel brings them back only under its own conditions. This mode does
            // not set m_isReadingInstruction, so IsReadingInstruction keeps its earlier value.
            ObjectList.Instance.OptionsButton.gameObject.SetActive(false);
            ObjectList.Instance.HelpButton.gameObject.SetActive(false);

            // An open shop is hidden behind the help text, and m_isInShop records that so
            // CloseCombatInfoPanel can show it again.
            if (ObjectList.Instance.ShopCanvas.gameObject.activeInHierarchy == true)
            {
                ObjectList.Instance.ShopCanvas.gameObject.SetActive(false);
                m_isInShop = true;
            }
            else
            {
                // When the shop was not open, the flag is cleared, so a value left over from an
                // earlier opening cannot make the close step show the shop.
                m_isInShop = false;
            }
        }

        /// <summary>
        /// Updates the info text.
        /// </summary>
        void UpdateInfoText()
        {
            // Picks the help set by MainManager.HelpPanelID and the page within it by
            // m_currentPanelID. Each set writes its page count to m_panelsAmount before choosing
            // the page: 5, 5, 6, 4, 2, 11 and 3 for ids 0 to 6. An id outside that range writes no
            // text and leaves m_panelsAmount at its last value.
            switch (ObjectList.Instance.MainManager.HelpPanelID)
            {
                case 0:
                    // Set 0 has five pages, 0 to 4. The count must match the number of page cases
                    // below, because the forward button is turned off on page m_panelsAmount - 1.
                    m_panelsAmount = 5;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            // A page index with no case in its set writes nothing, and the
                            // previous text stays on screen.
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "To talk to one of the NPC, go near him and, when you see an exclamation mark, press directly on him.";
                            else
                                ObjectList.Instance.TutorialText.text = "Pour parler à l'un des PNJ, approchez-vous de lui et, quand vous voyez un point d'exclamation, appuyez directement sur lui.";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Press this button when talking to one of the NPC to get more information about what they do!";
                            else
                                ObjectList.Instance.TutorialText.text = "Appuyez sur ce bouton lorsque vous parlez à l'un des PNJ pour obtenir plus d'informations sur ce qu'il fait!";
                            break;
                        case 2:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The special attack of the Gladiator is unlocked after beating the tournament of Gladiator Peak for the first time!";
                            else
                                ObjectList.Instance.TutorialText.text = "L'attaque spéciale du Gladiateur est débloquée après avoir battu le tournoi de Gladiator Peak pour la première fois!";
                            break;
                        case 3:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "You can push enemies that are too close of you by pressing on them!";
                            else
                                ObjectList.Instance.TutorialText.text = "Vous pouvez appuyez sur les ennemis trop près de vous pour les pousser!";
                            break;
                        case 4:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "If you don't like the current combat camera view," +
                                    " you can change it to a closer view in the Settings panel!";
                            else
                                ObjectList.Instance.TutorialText.text = "Si vous n'aimez pas l'angle actuel de caméra pour les combats," +
                                    " vous pouvez le changer dans le menu Options!";
                            break;
                    }
                    break;
                case 1:
                    // Set 1 also has five pages, so its paging limits are the same as those of set
                    // 0.
                    m_panelsAmount = 5;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "In here, you will find all the different combat modes." +
                                    " You unlock the tournament mode after a certain amount of wins and the" +
                                    " Challenge Arena Champion mode after winning the tournament for the first time in the city you're currently in.";
                            else
                                ObjectList.Instance.TutorialText.text = "Ici, vous trouverez tous les différents modes de combat." +
                                    " Vous débloquez le mode tournoi après un certain nombre de victoires et le mode Challenge Arena Champion" +
                                    " après avoir remporté le tournoi pour la première fois dans la ville où vous êtes actuellement.";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Normal combats consist of waves of ennemies that you must defeat in order to win the match.";
                            else
                                ObjectList.Instance.TutorialText.text = "Les combats normaux consistent en des vagues d'ennemis que vous devez vaincre pour gagner le match.";
                            break;
                        case 2:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "In Free For All mode, every man is on is own. You and 9 AI fight each other to be the last one standing!";
                            else
                                ObjectList.Instance.TutorialText.text = "En mode Chacun pour soi, il n'y a pas d'alliés! Vous et 9 IA se battent pour être le dernier debout!";
                            break;
                        case 3:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Tournament mode makes you fight two Semi Champions and the Champion of the Arena. You need to defeat them all to win!";
                            else
                                ObjectList.Instance.TutorialText.text = "Le mode Tournoi vous permet de combattre deux Semi Champions et le Champion de l'Arène. Vous devez les vaincre tous pour gagner!";
                            break;
                        case 4:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "When you Challenge the Arena Champion, you only fight him but he is better and harder to defeat.";
                            else
                                ObjectList.Instance.TutorialText.text = "Lorsque vous défiez le Champion de l'Arène, vous êtes seul contre lui, mais il est meilleur et plus difficile à vaincre.";
                            break;
                    }
                    break;
                case 2:
                    // Set 2 has six pages, 0 to 5, so the forward button turns off on page 5.
                    m_panelsAmount = 6;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "This is where you will buy, manage and upgrade all the equipment you need!" +
                                    " Just press on one of the categories buttons and use the white arrows to navigate through all the equipment!";
                            else
                                ObjectList.Instance.TutorialText.text = "C'est là que vous allez acheter, gérer et mettre à niveau tout l'équipement dont vous avez besoin!" +
                                    "Appuyez simplement sur l'un des boutons de catégories et utilisez les flèches blanches pour naviguer dans tout l'équipement!";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "There is three types of equipment: Helmet, Armor and Shield.";
                            else
                                ObjectList.Instance.TutorialText.text = "Il y a trois types d'équipement: Casque, Armure et Bouclier.";
                            break;
                        case 2:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Some equipment may require you to be in an another city to buy.";
                            else
                                ObjectList.Instance.TutorialText.text = "Certains équipements peuvent exiger que vous soyez dans une autre ville pour acheter.";
                            break;
                        case 3:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Trying to upgrade an common equipment to an Uncommon has a 33% chance to succeed." +
                                    " Uncommon to Rare quality has a 20% chance to work.";
                            else
                                ObjectList.Instance.TutorialText.text = "Essayer de mettre à niveau un équipement Commun à Peu Commun a 33% de chances de réussir." +
                                    " La qualité Peu Commun à Rare a 20% de chances de fonctionner.";
                            break;
                        case 4:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "When one of your weapon is Rare quality, you can try the Blacksmith's Challenge!" +
                                    " It costs you some golds, but if you complete the Challenge, the Blacksmith will upgrade your weapon to Epic quality!";
                            else
                                ObjectList.Instance.TutorialText.text = "Quand l'une de vos armes est de qualité Rare, vous pouvez essayer le Défi du Forgeron!" +
                                    " Cela vous coûte de l'or, mais si vous complétez le Défi, le Forgeron va améliorer votre arme à une qualité Épique!!";
                            break;
                        case 5:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "There is two types of weapons for the Gladiator class: sword and blunt. " +
                                    "As for the Spartan class, he only uses spears.";
                            else
                                ObjectList.Instance.TutorialText.text = "Il existe deux types d'armes pour la classe Gladiator: épées et armes contondantes." +
                                    " Quant à la classe Spartiate, il n'utilise que des lances.";
                            break;
                    }
                    break;
                case 3:
                    // Set 3 has four pages, and page 3 is the one that disables the forward
                    // button.
                    m_panelsAmount = 4;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The Alchemist will sell you potions for the price of 50 golds each. You can have a maximum of 5 potions of each type.";
                            else
                                ObjectList.Instance.TutorialText.text = "L'alchimiste vous vendra des potions pour le prix de 50 pièces d'or chacune. Vous pouvez avoir un maximum de 5 potions de chaque type.";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Health potions can be used in combat to restore 25% of the hero's health.";
                            else
                                ObjectList.Instance.TutorialText.text = "Les potions de santé peuvent être utilisées en combat pour restaurer 25 % de la santé du héro.";
                            break;
                        case 2:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Stamina potions will restore all of your hero's stamina and will remove the cost of any action for 10 seconds.";
                            else
                                ObjectList.Instance.TutorialText.text = "Les potions d'endurance restaurent toute l'endurance de votre héro et suppriment le coût de toute action pendant 10 secondes.";
                            break;
                        case 3:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "There is a 10 seconds usage cooldown during combat for each potion type.";
                            else
                                ObjectList.Instance.TutorialText.text = "Il y a un temps de recharge de dix secondes pendant le combat pour chaque type de potion après utilisation.";
                            break;
                    }
                    break;
                case 4:
                    // Set 4 is the shortest, with two pages; the paging rule at the end of this
                    // method is traced with this set.
                    m_panelsAmount = 2;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The Traveler will let you travel from a city to an another, if you have unlocked it and have at least 50 golds.";
                            else
                                ObjectList.Instance.TutorialText.text = "Le Voyageur vous permettra de voyager d'une ville à l'autre, si vous l'avez débloqué et si vous avez au moins 50 pièces d'or.";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "You can open the panel of the city you're currently in for more of your combat statistics in the city.";
                            else
                                ObjectList.Instance.TutorialText.text = "Vous pouvez ouvrir le panneau de la ville où vous êtes actuellement pour plus de vos statistiques de combat dans la ville.";
                            break;
                    }
                    break;
                case 5:
                    // Set 5 is the largest, with eleven pages, 0 to 10. Pages 6 to 8 each have one
                    // text for the Gladiator and one for every other class, so the page count is
                    // the same for both classes.
                    m_panelsAmount = 11;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The Training menu will let you spend points that you earned when leveling up to augment your stats.";
                            else
                                ObjectList.Instance.TutorialText.text = "Le menu Entraînement vous permettra de dépenser les points que vous avez gagnés en augmentant vos statistiques.";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Vitality will directly increase your health.";
                            else
                                ObjectList.Instance.TutorialText.text = "La vitalité augmentera directement votre santé.";
                            break;
                        case 2:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Endurance will increase your total stamina and decrease the cost of your attacks." +
                                    " It will also reduce the time you start to recover with a faster recovery rate!";
                            else
                                ObjectList.Instance.TutorialText.text = "L'endurance augmentera votre endurance totale et diminuera le coût de vos attaques." +
                                    " Il permettra également de réduire le temps que vous commencez à récupérer avec un taux de récupération plus rapide!";
                            break;
                        case 3:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Strength will increase the damage you deal.";
                            else
                                ObjectList.Instance.TutorialText.text = "La force va augmentera les dégâts que vous infligez.";
                            break;
                        case 4:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "Agility will make you run faster and attack faster! You can have a maximum of 50 Agility points.";
                            else
                                ObjectList.Instance.TutorialText.text = "L'agilité vous fera courir plus vite et attaquer plus vite! Vous pouvez avoir un maximum de 50 points d'agilité.";
                            break;
                        case 5:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The Talent menu will let you spend points to get passives and upgrade your attacks after winning tournaments for the first time.";
                            else
                                ObjectList.Instance.TutorialText.text = "Le menu Talent vous permettra de dépenser des points pour obtenir des passifs et améliorer vos attaques après avoir remporté des tournois pour la première fois.";
                            break;
                        case 6:
                            // The hero class is read from SaveManager each time the page is drawn,
                            // so the text follows the class of the current save.
                            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            {
                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.TutorialText.text = "With the slash attack upgrade, your slash will apply a buff to the enemy that will slow him and make him lose 1% of his total health every second for 5 seconds.";
                                else
                                    ObjectList.Instance.TutorialText.text = "Avec l'amélioration du Slash, ce dernier applique un buff à l'ennemi qui le ralenti et lui fait perdre 1% de son total de points de vie toutes les secondes pendant 5 secondes.";
                            }
                            else
                            {
                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.TutorialText.text = "With the stab upgrade, every successful stab on an enemy adds an orange square." +
                                        " When you reach 3 orange square, the next successful stab in the next 10 seconds will do double damage!";
                                else
                                    ObjectList.Instance.TutorialText.text = "Avec l'amélioration du Stab, chaque coup réussi sur un ennemi ajoute un carré orange." +
                                        " Lorsque vous atteignez 3 carrés oranges, le prochain coup réussi dans un délai de 10 secondes fera le double de dégâts!";
                            }
                            break;
                        case 7:
                            // Page 7 has the same two-way split by class as page 6, each branch
                            // with its own text.
                            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            {
                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.TutorialText.text = "With the stab upgrade, every successful stab on an enemy adds an orange square. When you reach 3 orange squares, the next successful stab before the 10 seconds countdown will do double damage!";
                                else
                                    ObjectList.Instance.TutorialText.text = "Avec l'amélioration du Stab, chaque coup réussi sur un ennemi ajoute un carré orange. Lorsque vous atteignez 3 carrés oranges, le prochain coup réussi dans un délai de 10 secondes fera le double de dégâts!";
                            }
                            else
                            {
                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.TutorialText.text = "With the throw upgrade, as soon as your spear is thrown, it becomes bigger and a particle effect gets activated." +
                                        " You can also recall instantly your spear by repressing on the THROW attack button!";
                                else
                                    ObjectList.Instance.TutorialText.text = "Avec l'amélioration du Lancer, dès que votre lance est lancée, elle devient plus grande et un effet de particule est activé." +
                                        " Vous pouvez également la rappeler instantanément en réappuyant sur le bouton THROW!";
                            }
                            break;
                        case 8:
                            // Page 8 is the last page split by class; pages 9 and 10 use one text
                            // for every class.
                            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
                            {
                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.TutorialText.text = "The special attack upgrade will launch a second wave after the first one ends.";
                                else
                                    ObjectList.Instance.TutorialText.text = "L'amélioration de l'attaque spéciale vas envoyer une deuxième vague après que la première sois terminée";
                            }
                            else
                            {
                                if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                    ObjectList.Instance.TutorialText.text = "The special attack upgrade will make the rapid attacks last longer and will also let you rotate while doing it.";
                                else
                                    ObjectList.Instance.TutorialText.text = "L'amélioration de l'attaque spéciale vas faire durer l'attaque plus longtemps et vous permettra également de faire une rotation tout en la faisant.";
                            }
                            break;
                        case 9:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The Hero Stats panel shows information about your Hero with and without equipment!";
                            else
                                ObjectList.Instance.TutorialText.text = "Le panneau Statistiques du Héro affiche des informations sur votre héros avec et sans équipement!";
                            break;
                        case 10:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "There is a clear button in the top left corner of the Training Menu. You can use it to clear your main stats and get the points back.";
                            else
                                ObjectList.Instance.TutorialText.text = "Il y a un bouton dans le coin supérieur gauche du menu d'entraînement que vous pouvez utiliser pour réinitialiser vos attributs principaux et récupérer les points.";
                            break;
                    }
                    break;
                case 6:
                    // Set 6 has three pages, 0 to 2.
                    m_panelsAmount = 3;
                    switch (m_currentPanelID)
                    {
                        case 0:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The weird guy will let you watch a video to get a reward after each combat.";
                            else
                                ObjectList.Instance.TutorialText.text = "L'homme mystérieux vous laissera regarder une vidéo pour recevoir une récompense après chaque combat.";
                            break;
                        case 1:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "The reward is a loot box that contains either golds, or a better quality version of an equipment you already own!";
                            else
                                ObjectList.Instance.TutorialText.text = "La récompense est une boîte de butin qui contient soit de l'or, ou une version de meilleure qualité d'un équipement que vous possédez déjà!";
                            break;
                        case 2:
                            if (ObjectList.Instance.TranslationManager.CurrentLanguage == e_Languages.ENGLISH)
                                ObjectList.Instance.TutorialText.text = "You can't watch a video when you enter the town from the Main Menu.";
                            else
                                ObjectList.Instance.TutorialText.text = "Vous ne pouvez pas regarder une vidéo lorsque vous entrez dans la ville à partir du menu principal.";

                            break;
                    }
                    break;
            }

            // The paging buttons follow the page position. Button 3, which pages back, is disabled
            // on page 0, and button 4, which pages forward, is disabled on the last page,
            // m_panelsAmount - 1. For example, with set 4 (two pages): on page 0, button 3 is off
            // and button 4 is on; after NextInfoPanel the page is 1, the check 1 < 1 fails, so
            // button 3 is on and button 4 is off.
            if (m_currentPanelID == 0)
            {
                ObjectList.Instance.TutorialPanelButtons[3].interactable = false;
                ObjectList.Instance.TutorialPanelButtons[4].interactable = true;
            }
            else
            {
                ObjectList.Instance.TutorialPanelButtons[3].interactable = true;
                // Pages between the first and the last keep both buttons usable. For example, page
                // 2 of set 2 gives 2 < 5, so button 4 is enabled.
                if (m_currentPanelID < m_panelsAmount - 1)
                {
                    ObjectList.Instance.TutorialPanelButtons[4].interactable = true;
                }
                else
                {
                    ObjectList.Instance.TutorialPanelButtons[4].interactable = false;
                }
            }
        }

        /// <summary>
        /// Previouses the info panel.
        /// </summary>
        public void PreviousInfoPanel()
        {
            // Moves back one page, but only from above page 0, so calling this on page 0 leaves
            // both the index and the text unchanged.
            if (m_currentPanelID > 0)
            {
                m_currentPanelID--;
                // Redrawing after the index change also updates both paging buttons for the new
                // position.
                UpdateInfoText();
            }
        }

        /// <summary>
        /// Nexts the info panel.
        /// </summary>
        public void NextInfoPanel()
        {
            // Moves forward one page and redraws the text. On the last page UpdateInfoText has
            // already made button 4 non-interactable.
            if (m_currentPanelID < m_panelsAmount)
            {
                m_currentPanelID++;
                UpdateInfoText();
            }
        }

        /// <summary>
        /// Starts the first stage.
        /// </summary>
        /// <returns>The first stage.</returns>
        IEnumerator StartFirstStage()
        {
            // Waits one second of scaled game time, which is how WaitForSeconds counts, after the
            // stage 0 panel closes and before opening stage 1. If Time.timeScale is 0, the wait
            // does not finish.
            yield return new WaitForSeconds(1.0f);
            // Opening stage 1 sets m_fightStage to 1, so closing that panel does not start this
            // coroutine again.
            CombatInfoPanel(1);
        }

        /// <summary>
        /// Declines the tutorial.
        /// </summary>
        public void DeclineTutorial()
        {
            // Declining skips stage 0: with m_fightStage at 1, CloseCombatInfoPanel hides the
            // question and restores the buttons without starting StartFirstStage. No revive count
            // is set on this path.
            m_fightStage = 1;
            CloseCombatInfoPanel();
        }

        /// <summary>
        /// Closes the combat info panel.
        /// </summary>
        void CloseCombatInfoPanel()
        {
            // The flag is cleared before anything else, so IsReadingInstruction reads false once
            // the shared panel is hidden, whichever mode had opened it.
            m_isReadingInstruction = false;
            ObjectList.Instance.TutorialPanel.gameObject.SetActive(false);
            // The help button comes back only outside combat: not while combat is on or starting,
            // and not while the combat-over menu is visible. Otherwise it stays hidden, as
            // TutorialRequest or GeneralInfoPanel left it.
            if (ObjectList.Instance.MainManager.CombatIsOn == false && ObjectList.Instance.MainManager.CombatIsStarting == false && ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy == false)
            {
                ObjectList.Instance.HelpButton.gameObject.SetActive(true);
            }

            // The options button follows a separate rule. It comes back whenever MainManager is
            // not in a menu and the combat-over menu is not visible, so unlike the help button it
            // can come back during a fight.
            if (ObjectList.Instance.MainManager.IsInMenu == false && ObjectList.Instance.CombatOverMenuImage.gameObject.activeInHierarchy == false)
            {
                ObjectList.Instance.OptionsButton.gameObject.SetActive(true);
            }

            // Stage 0 is set by CombatInfoPanel(0), so closing at this stage schedules stage 1.
            // DeclineTutorial and GeneralInfoPanel set stage 1 before this method runs, so closing
            // after them schedules nothing.
            if (m_fightStage == 0)
            {
                StartCoroutine(StartFirstStage());
            }

            // The shop comes back only if GeneralInfoPanel found it open, and only once.
            if (m_isInShop)
            {
                ObjectList.Instance.ShopCanvas.gameObject.SetActive(true);
                m_isInShop = false;
            }
        }

        /// <summary>
        /// Gets the fight stage.
        /// </summary>
        /// <value>The fight stage.</value>
        public int FightStage
        {
            // Read-only view of the combat tutorial step: 0 to 3 as set by CombatInfoPanel, or 1
            // after DeclineTutorial or GeneralInfoPanel. Ids 4 and 5 leave it unchanged.
            get { return m_fightStage; }
        }

        /// <summary>
        /// Gets the combat revives.
        /// </summary>
        /// <value>The combat revives.</value>
        public int CombatRevives
        {
            // Revives left in the combat tutorial: 2 after stage 0, and one less after each
            // CombatInfoPanel(4) call.
            get { return m_combatRevives; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="GladiatorGame.Manager.TutorialManager"/> is reading instruction.
        /// </summary>
        /// <value><c>true</c> if is reading instruction; otherwise, <c>false</c>.</value>
        public bool IsReadingInstruction
        {
            // True from any CombatInfoPanel call until CloseCombatInfoPanel clears it.
            // TutorialRequest and GeneralInfoPanel do not change it.
            get { return m_isReadingInstruction; }
        }
    }
}
