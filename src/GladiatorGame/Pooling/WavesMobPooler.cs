/*
 * Builds the enemy pool for one arena fight and dresses it. MobsPooling clones the prefabs for one
 * enemy tier at an arena picked by the current city. It then collects every active object carrying
 * that tier's tag, spreads them over the combat manager's Wave1Mobs, Wave2Mobs and LastWaveMobs
 * lists, and deactivates them. Trash and elite mobs are equipped first by TierArmorSelection and
 * TierWeaponSelection. These derive an equipment tier from the combat type, the current city and
 * that city's win count, then clone items from the shop manager's lists under fixed child
 * transforms of the mob. All game state is read through the ObjectList singleton, and the
 * component keeps nothing but its prefab references.
 */
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Pooling
{
    /// <summary>
    /// Used to pool mobs on arena for waves enemies 
    /// </summary>
    public class WavesMobPooler : MonoBehaviour
    {
        /// <summary>
        /// Prefab references cloned by MobsPooling. Every clone is parented to
        /// ObjectList.Instance.MobParent and placed at the position of one of the
        /// ObjectList.Instance.Arenas entries, with no rotation.
        /// </summary>
        public GameObject m_basicGladiator, m_eliteGladiator, m_boomerangChampion
            , m_dartsChampion, m_energySlashChampion, m_hookChampion, m_plasmaChampion, m_plagueChampion
            , m_groundSlamChampion, m_groundSpikeChampion, m_emperor, m_shadowGladiator, m_shadowSpearman
            , m_tutorialGladiator;


        /// <summary>
        /// Used to pool mobs in function of their tier. At the end, the size corresponds to p_poolAmount
        /// </summary>
        /// <param name="p_tier">Mob Tier</param>
        /// <param name="p_poolAmount">Size</param>
        public void MobsPooling(e_ENEMYTIER p_tier, int p_poolAmount)
        {
            // Selects the prefab branch in the trash loop. The elite and semi-champion branches
            // reuse it to hold a random enum index that is matched against their switch cases.
            int l_index = 0;
            GameObject l_enemy;
            // Number of mobs per wave. Wave 1 takes the indices below it, wave 2 takes the indices
            // below twice it, and the rest go to the last list. If it stays 0, every trash or
            // elite mob lands in LastWaveMobs and every semi-champion lands in Wave2Mobs.
            int l_waveSize = 0;

            // Each tier branch runs the same sequence: create the clones, collect the pool by tag,
            // assign waves, then deactivate. The combat manager's wave lists are only appended to
            // here; this method never clears them.
            switch (p_tier)
            {
                #region Trash
                case e_ENEMYTIER.TRASH:
                    // Creates p_poolAmount trash clones. The loop index only feeds the object
                    // name, so every call numbers its clones from 0 again.
                    for (int i = 0; i < p_poolAmount; i++)
                    {
                        // Tutorial combats get the tutorial prefab; every other combat type gets
                        // the basic gladiator.
                        if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TUTORIAL)
                        {
                            l_index = 0;
                        }
                        else
                        {
                            l_index = 1;
                        }

                        switch (l_index)
                        {
                            #region Basic
                            case 0:
                                // City 1 spawns at Arenas[0]. Any other city, City 3 included,
                                // spawns at Arenas[1].
                                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                {
                                    l_enemy = Instantiate(m_basicGladiator, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                    l_enemy.name = "BaseGladiator" + i;
                                }
                                else
                                {
                                    l_enemy = Instantiate(m_basicGladiator, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                    l_enemy.name = "BaseGladiator" + i;
                                }
                                break;
                            #endregion
                            #region Tutorial
                            case 1:
                                // The tutorial gladiator always spawns at Arenas[0], whatever the
                                // current city.
                                l_enemy = Instantiate(m_tutorialGladiator, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                l_enemy.name = "TutorialGladiator" + i;
                                break;
                                #endregion
                        }
                    }

                    // The pool is collected from the scene, not from the clones made above.
                    // Unity's tag lookup returns only active objects, so it picks up the new
                    // clones plus any other active Trash-tagged object. Mobs deactivated by an
                    // earlier call are not collected again.
                    List<GameObject> l_listTrash = new List<GameObject>(GameObject.FindGameObjectsWithTag("Trash"));

                    // Blacksmith challenge is to kill mob before they arrive, so nothing used 
                    if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
                    {
                        // If we don't win enough in City 1, we are a little easier on the player
                        if (l_listTrash.Count % 3 == 0 || ObjectList.Instance.MainManager.CombatWonCity1 < 10)
                        {
                            // Example: 9 trash give 3 per wave (indices 0-2, 3-5 and 6-8). With 10
                            // trash and fewer than 10 City 1 wins, 10 / 3 = 3, so waves 1 and 2
                            // get 3 each and the last wave gets 4. The City 1 win count is checked
                            // whatever the current city is.
                            l_waveSize = l_listTrash.Count / 3;
                        }
                        else
                        {
                            // Reached only when the count is not a multiple of 3 and City 1 wins
                            // are 10 or more. Example: 10 trash give 5, filling waves 1 and 2 and
                            // leaving LastWaveMobs empty; 7 trash give 3, leaving 1 for the last
                            // wave.
                            l_waveSize = l_listTrash.Count / 2;
                        }
                    }

                    // In a Blacksmith challenge l_waveSize stays 0, so every trash mob lands
                    // in LastWaveMobs.
                    for (int i = 0; i < l_listTrash.Count; i++)
                    {
                        // Because the wave size is at most a third or a half of the count, waves 1
                        // and 2 always end up the same size, and any remainder goes to
                        // LastWaveMobs.
                        if (i < l_waveSize)
                        {
                            ObjectList.Instance.CombatManager.Wave1Mobs.Add(l_listTrash[i]);
                        }
                        else if (i < l_waveSize * 2)
                        {
                            ObjectList.Instance.CombatManager.Wave2Mobs.Add(l_listTrash[i]);
                        }
                        else
                        {
                            ObjectList.Instance.CombatManager.LastWaveMobs.Add(l_listTrash[i]);
                        }

                        // Equipment is added while the mob is still active. The clones become
                        // children of the mob, so they are hidden along with it on the next line.
                        TierArmorSelection(e_ENEMYTIER.TRASH, l_listTrash[i]);
                        TierWeaponSelection(e_ENEMYTIER.TRASH, l_listTrash[i]);
                        // Deactivating keeps this mob out of the tag lookup on any later call.
                        l_listTrash[i].SetActive(false);
                    }
                    break;
                #endregion
                #region Elite
                case e_ENEMYTIER.ELITE:
                    for (int i = 0; i < p_poolAmount; i++)
                    {
                        // Integer Random.Range excludes its upper bound, so this rolls over every
                        // e_ELITETYPE value. Only GLADIATOR has a case below, so an iteration that
                        // rolls any other value creates no mob.
                        l_index = UnityEngine.Random.Range(0, System.Enum.GetValues(typeof(e_ELITETYPE)).Length);
                        switch (l_index)
                        {
                            case (int)e_ELITETYPE.GLADIATOR:
                                // As for trash, City 1 uses Arenas[0] and every other city uses
                                // Arenas[1].
                                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                {
                                    l_enemy = Instantiate(m_eliteGladiator, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                    l_enemy.name = "EliteGladiator" + i;
                                }
                                else
                                {
                                    l_enemy = Instantiate(m_eliteGladiator, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                    l_enemy.name = "EliteGladiator" + i;
                                }
                                break;
                        }
                    }
                    // Same active-only tag lookup as the trash branch, here on the Elite tag.
                    List<GameObject> l_listElite = new List<GameObject>(GameObject.FindGameObjectsWithTag("Elite"));
                    // Unlike trash, there is no Blacksmith exception and no easier split for low
                    // City 1 wins. Example: 6 elites give 2 per wave; 4 give 2, filling waves 1
                    // and 2; a single elite gives 0, so it lands in LastWaveMobs unless the fight
                    // is free-for-all.
                    if (l_listElite.Count % 3 == 0)
                    {
                        l_waveSize = l_listElite.Count / 3;
                    }
                    else
                    {
                        l_waveSize = l_listElite.Count / 2;
                    }

                    for (int i = 0; i < l_listElite.Count; i++)
                    {

                        // In free-for-all every elite goes into Wave1Mobs, whatever
                        // l_waveSize is.
                        if (i < l_waveSize || ObjectList.Instance.CombatManager.IsFreeForAll)
                        {
                            ObjectList.Instance.CombatManager.Wave1Mobs.Add(l_listElite[i]);
                        }
                        else if (i < l_waveSize * 2)
                        {
                            ObjectList.Instance.CombatManager.Wave2Mobs.Add(l_listElite[i]);
                        }
                        else
                        {
                            ObjectList.Instance.CombatManager.LastWaveMobs.Add(l_listElite[i]);
                        }

                        // Elites get an armor tier even in Blacksmith or tutorial fights. For
                        // those combat types only the city offset inside TierArmorSelection is
                        // skipped.
                        TierArmorSelection(e_ENEMYTIER.ELITE, l_listElite[i]);
                        TierWeaponSelection(e_ENEMYTIER.ELITE, l_listElite[i]);
                        l_listElite[i].SetActive(false);
                    }
                    break;
                #endregion
                #region Semi Champions
                case e_ENEMYTIER.SEMICHAMPION:
                    #region Tournament
                    // First tournament
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1 && ObjectList.Instance.MainManager.FirstTournamentWins == 0)
                    {
                        // While a city's tournament win count is 0, its two fixed semi-champions
                        // are spawned and p_poolAmount is ignored. The third tournament uses
                        // Arenas[2].
                        l_enemy = Instantiate(m_boomerangChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "BoomerangChampion";
                        l_enemy = Instantiate(m_hookChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "HookChampion";
                    }
                    // Second tournament
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2 && ObjectList.Instance.MainManager.SecondTournamentWins == 0)
                    {
                        l_enemy = Instantiate(m_energySlashChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "EnergySlashChampion";
                        l_enemy = Instantiate(m_dartsChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "DartsChampion";
                    } // The third tournament
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3 && ObjectList.Instance.MainManager.ThirdTournamentWins == 0)
                    {
                        l_enemy = Instantiate(m_plagueChampion, ObjectList.Instance.Arenas[2].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "PlagueChampion";
                        l_enemy = Instantiate(m_plasmaChampion, ObjectList.Instance.Arenas[2].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "PlasmaChampion";
                    }
                    #endregion
                    else
                    {
                        // Will ensure they are not the same Semi Champ this round
                        int l_previousRand = 0;
                        // A pick is rerolled only while it equals the first pick, because
                        // l_previousRand is set only when i is 0. With 2 picks the two always
                        // differ; with 3 or more, later picks may repeat each other.
                        for (int i = 0; i < p_poolAmount; i++)
                        {
                            if (i == 0)
                            {
                                // The roll covers every e_SEMICHAMPIONTYPE value, and the cases
                                // below compare it with the enum's integer values.
                                l_index = UnityEngine.Random.Range(0, System.Enum.GetValues(typeof(e_SEMICHAMPIONTYPE)).Length);
                                l_previousRand = l_index;
                            }
                            else
                            {
                                l_index = UnityEngine.Random.Range(0, System.Enum.GetValues(typeof(e_SEMICHAMPIONTYPE)).Length);
                                // Rerolls until the value differs from the first pick. The number
                                // of rerolls is random, not bounded.
                                while (l_index == l_previousRand)
                                {
                                    l_index = UnityEngine.Random.Range(0, System.Enum.GetValues(typeof(e_SEMICHAMPIONTYPE)).Length);
                                }
                            }
                            switch (l_index)
                            {
                                case (int)e_SEMICHAMPIONTYPE.BOOMERANGCHAMPION:
                                    // Random semi-champions use Arenas[0] in City 1 and Arenas[1]
                                    // everywhere else, so City 3 fights outside its first
                                    // tournament also spawn them at Arenas[1].
                                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                    {
                                        l_enemy = Instantiate(m_boomerangChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "BoomerangChampion";
                                    }
                                    else
                                    {
                                        l_enemy = Instantiate(m_boomerangChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "BoomerangChampion";
                                    }
                                    break;
                                case (int)e_SEMICHAMPIONTYPE.DARTSCHAMPION:
                                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                    {
                                        l_enemy = Instantiate(m_dartsChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "DartsChampion";
                                    }
                                    else
                                    {
                                        l_enemy = Instantiate(m_dartsChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "DartsChampion";
                                    }
                                    break;
                                case (int)e_SEMICHAMPIONTYPE.ENERGYSLASHCHAMPION:
                                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                    {
                                        l_enemy = Instantiate(m_energySlashChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "EnergySlashChampion";
                                    }
                                    else
                                    {
                                        l_enemy = Instantiate(m_energySlashChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "EnergySlashChampion";
                                    }
                                    break;
                                case (int)e_SEMICHAMPIONTYPE.HOOKCHAMPION:
                                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                    {
                                        l_enemy = Instantiate(m_hookChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "HookChampion";
                                    }
                                    else
                                    {
                                        l_enemy = Instantiate(m_hookChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "HookChampion";
                                    }
                                    break;
                                case (int)e_SEMICHAMPIONTYPE.PLASMACHAMPION:
                                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                    {
                                        l_enemy = Instantiate(m_plasmaChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "PlasmaChampion";
                                    }
                                    else
                                    {
                                        l_enemy = Instantiate(m_plasmaChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "PlasmaChampion";
                                    }
                                    break;
                                case (int)e_SEMICHAMPIONTYPE.PLAGUECHAMPION:
                                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                                    {
                                        l_enemy = Instantiate(m_plagueChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "PlagueChampion";
                                    }
                                    else
                                    {
                                        l_enemy = Instantiate(m_plagueChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                                        l_enemy.name = "PlagueChampion";
                                    }
                                    break;
                            }
                        }
                    }

                    // Semi-champions are split only in halves, with no last wave and no armor or
                    // weapon pass.
                    List<GameObject> l_listSemiChampion = new List<GameObject>(GameObject.FindGameObjectsWithTag("SemiChampion"));
                    // Integer halving: 2 semi-champions give one per wave; 3 give 1 to wave 1 and
                    // 2 to wave 2; a lone semi-champion gives 0 and goes to Wave2Mobs.
                    l_waveSize = l_listSemiChampion.Count / 2;
                    for (int i = 0; i < l_listSemiChampion.Count; i++)
                    {
                        if (i < l_waveSize)
                        {
                            ObjectList.Instance.CombatManager.Wave1Mobs.Add(l_listSemiChampion[i]);
                        }
                        else
                        {
                            ObjectList.Instance.CombatManager.Wave2Mobs.Add(l_listSemiChampion[i]);
                        }

                        l_listSemiChampion[i].SetActive(false);
                    }
                    break;
                #endregion
                #region Champions
                case e_ENEMYTIER.CHAMPION:
                    // One champion per call: City 1 and City 2 each have their own prefab and
                    // arena, and any other city gets the emperor at Arenas[2]. p_poolAmount is not
                    // read in this branch.
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
                    {
                        l_enemy = Instantiate(m_groundSlamChampion, ObjectList.Instance.Arenas[0].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "GroundSmashChampion";
                    }
                    else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
                    {
                        l_enemy = Instantiate(m_groundSpikeChampion, ObjectList.Instance.Arenas[1].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "GroundSpikeChampion";
                    }
                    else
                    {
                        l_enemy = Instantiate(m_emperor, ObjectList.Instance.Arenas[2].transform.position, Quaternion.identity, ObjectList.Instance.MobParent);
                        l_enemy.name = "Emperor";
                    }

                    // Only element 0 of the tag lookup is registered and deactivated; any other
                    // active Champion-tagged object is left as it is.
                    List<GameObject> l_listChampion = new List<GameObject>(GameObject.FindGameObjectsWithTag("Champion"));
                    // In a tournament the champion is held in LastWaveMobs; in any other combat
                    // type it goes into the first wave.
                    if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.TOURNAMENT)
                    {
                        ObjectList.Instance.CombatManager.LastWaveMobs.Add(l_listChampion[0]);
                    }
                    else
                    {
                        ObjectList.Instance.CombatManager.Wave1Mobs.Add(l_listChampion[0]);
                    }
                    l_listChampion[0].SetActive(false);
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Used to select the armor based on enemy tier. Armor tier depends on City (Seasons) and victory (Hardship). Type of armor is random
        /// </summary>
        /// <param name="p_enemyTier"> Enemy tier</param>
        /// <param name="p_enemy"> Enemy gameobject </param>
        private void TierArmorSelection(e_ENEMYTIER p_enemyTier, GameObject p_enemy)
        {
            // l_armorTier ends as a 1-based index into the shop's armor, helmet and shield lists,
            // and 0 means no armor. l_armorType and l_index are rolled as a pair, and a piece is
            // added only when the two rolls match.
            int l_index = 0, l_armorType = 0, l_armorTier = 0;
            // Set in the top win band. It changes the odds of each piece appearing further down.
            bool l_isSetTier4 = false;

            switch (p_enemyTier)
            {
                case e_ENEMYTIER.TRASH:
                    // Trash in Blacksmith challenges and tutorials keeps tier 0, so it gets no
                    // armor at all.
                    if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TUTORIAL)
                    {
                        switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                        {
                            case e_CITIES.CITY1:
                                // City 1 trash bands: 5 wins or fewer leave tier 0 (no armor), 6-9
                                // give tier 1, 10-14 give 1 or 2, 15-19 give 2 or 3, and 20 or
                                // more give tier 3 with the set flag. Random.Range(2, 4) returns 2
                                // or 3 because the upper bound is excluded.
                                if (ObjectList.Instance.MainManager.CombatWonCity1 > 5)
                                {
                                    if (ObjectList.Instance.MainManager.CombatWonCity1 > 9)
                                    {
                                        if (ObjectList.Instance.MainManager.CombatWonCity1 > 14)
                                        {
                                            if (ObjectList.Instance.MainManager.CombatWonCity1 > 19)
                                            {
                                                l_armorTier = 3;
                                                l_isSetTier4 = true;
                                            }
                                            else
                                            {
                                                l_armorTier = UnityEngine.Random.Range(2, 4);
                                            }
                                        }
                                        else
                                        {
                                            l_armorTier = UnityEngine.Random.Range(1, 3);
                                        }
                                    }
                                    else
                                    {
                                        l_armorTier = 1;
                                    }
                                }
                                break;
                            case e_CITIES.CITY2:
                                // City 2 and City 3 trash use wider bands: 10 to 19 gives 1 or 2,
                                // 20 to 29 gives 2 or 3, and 30 or more gives tier 3 with the set
                                // flag. Nine wins or fewer gives tier 1.
                                if (ObjectList.Instance.MainManager.CombatWonCity2 > 5)
                                {
                                    if (ObjectList.Instance.MainManager.CombatWonCity2 > 9)
                                    {
                                        if (ObjectList.Instance.MainManager.CombatWonCity2 > 19)
                                        {
                                            if (ObjectList.Instance.MainManager.CombatWonCity2 > 29)
                                            {
                                                l_armorTier = 3;
                                                l_isSetTier4 = true;
                                            }
                                            else
                                            {
                                                l_armorTier = UnityEngine.Random.Range(2, 4);
                                            }
                                        }
                                        else
                                        {
                                            l_armorTier = UnityEngine.Random.Range(1, 3);
                                        }
                                    }
                                    else
                                    {
                                        l_armorTier = 1;
                                    }
                                }
                                else
                                {
                                    l_armorTier = 1;
                                }
                                break;
                            // City 3 trash uses the same bands as City 2, read from
                            // CombatWonCity3.
                            case e_CITIES.CITY3:
                                if (ObjectList.Instance.MainManager.CombatWonCity3 > 5)
                                {
                                    if (ObjectList.Instance.MainManager.CombatWonCity3 > 9)
                                    {
                                        if (ObjectList.Instance.MainManager.CombatWonCity3 > 19)
                                        {
                                            if (ObjectList.Instance.MainManager.CombatWonCity3 > 29)
                                            {
                                                l_armorTier = 3;
                                                l_isSetTier4 = true;
                                            }
                                            else
                                            {
                                                l_armorTier = UnityEngine.Random.Range(2, 4);
                                            }
                                        }
                                        else
                                        {
                                            l_armorTier = UnityEngine.Random.Range(1, 3);
                                        }
                                    }
                                    else
                                    {
                                        l_armorTier = 1;
                                    }
                                }
                                else
                                {
                                    l_armorTier = 1;
                                }
                                break;
                        }
                    }
                    break;
                // Elites use the same bands in every city, one tier above City 2 trash: 5 wins or
                // fewer give 1, 6-9 give 1 or 2, 10-19 give 2 or 3, 20-29 give 3 or 4, and 30 or
                // more give 4 with the set flag. No combat type is excluded here.
                case e_ENEMYTIER.ELITE:
                    switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                    {
                        case e_CITIES.CITY1:
                            if (ObjectList.Instance.MainManager.CombatWonCity1 > 5)
                            {
                                if (ObjectList.Instance.MainManager.CombatWonCity1 > 9)
                                {
                                    if (ObjectList.Instance.MainManager.CombatWonCity1 > 19)
                                    {
                                        if (ObjectList.Instance.MainManager.CombatWonCity1 > 29)
                                        {
                                            l_armorTier = 4;
                                            l_isSetTier4 = true;
                                        }
                                        else
                                        {
                                            l_armorTier = UnityEngine.Random.Range(3, 5);
                                        }
                                    }
                                    else
                                    {
                                        l_armorTier = UnityEngine.Random.Range(2, 4);
                                    }
                                }
                                else
                                {
                                    l_armorTier = UnityEngine.Random.Range(1, 3);
                                }
                            }
                            else
                            {
                                l_armorTier = 1;
                            }
                            break;
                        case e_CITIES.CITY2:
                            if (ObjectList.Instance.MainManager.CombatWonCity2 > 5)
                            {
                                if (ObjectList.Instance.MainManager.CombatWonCity2 > 9)
                                {
                                    if (ObjectList.Instance.MainManager.CombatWonCity2 > 19)
                                    {
                                        if (ObjectList.Instance.MainManager.CombatWonCity2 > 29)
                                        {
                                            l_armorTier = 4;
                                            l_isSetTier4 = true;
                                        }
                                        else
                                        {
                                            l_armorTier = UnityEngine.Random.Range(3, 5);
                                        }
                                    }
                                    else
                                    {
                                        l_armorTier = UnityEngine.Random.Range(2, 4);
                                    }
                                }
                                else
                                {
                                    l_armorTier = UnityEngine.Random.Range(1, 3);
                                }
                            }
                            else
                            {
                                l_armorTier = 1;
                            }
                            break;
                        case e_CITIES.CITY3:
                            if (ObjectList.Instance.MainManager.CombatWonCity3 > 5)
                            {
                                if (ObjectList.Instance.MainManager.CombatWonCity3 > 9)
                                {
                                    if (ObjectList.Instance.MainManager.CombatWonCity3 > 19)
                                    {
                                        if (ObjectList.Instance.MainManager.CombatWonCity3 > 29)
                                        {
                                            l_armorTier = 4;
                                            l_isSetTier4 = true;
                                        }
                                        else
                                        {
                                            l_armorTier = UnityEngine.Random.Range(3, 5);
                                        }
                                    }
                                    else
                                    {
                                        l_armorTier = UnityEngine.Random.Range(2, 4);
                                    }
                                }
                                else
                                {
                                    l_armorTier = UnityEngine.Random.Range(1, 3);
                                }
                            }
                            else
                            {
                                l_armorTier = 1;
                            }
                            break;
                    }
                    break;
            }

            // The city offset is added after the tier is chosen, and only outside Blacksmith
            // challenges and tutorials. Example for a city whose enum value is 1: a tier of 2
            // becomes 2 + 4 = 6 and reads ArmorList[5].
            if(ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE
                && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TUTORIAL
                && ObjectList.Instance.WorldMapManager.CurrentCityLocation > e_CITIES.CITY1)
            {
                // +4 in list each time so we skip the previous armor set (4 items)
                l_armorTier = l_armorTier + ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation * 4);
            }

            // Tier 0 corresponds to no armor (for City 1 notably)
            if (l_armorTier > 0)
            {
                switch (p_enemyTier)
                {
                    case e_ENEMYTIER.TRASH:
                        // Trash odds: two rolls over 0-2 match one time in three. With the set
                        // flag the rolls are over 0-1, so each piece appears half the time. Armor
                        // and helmet are rolled separately, so a mob can get either, both or
                        // neither.
                        if (!l_isSetTier4)
                        {
                            l_armorType = UnityEngine.Random.Range(0, 3);
                            l_index = UnityEngine.Random.Range(0, 3);
                        }
                        else
                        {
                            l_armorType = UnityEngine.Random.Range(0, 2);
                            l_index = UnityEngine.Random.Range(0, 2);
                        }

                        if (l_armorType == l_index)
                        {
                            // The body armor clone goes under GetChild(0).GetChild(1) of the mob,
                            // taking that transform's position and rotation. The mob prefab must
                            // have this child path.
                            GameObject l_armorPiece = Instantiate(ObjectList.Instance.ShopManager.ArmorList[l_armorTier - 1], p_enemy.transform.GetChild(0).GetChild(1).position, p_enemy.transform.GetChild(0).GetChild(1).rotation, p_enemy.transform.GetChild(0).GetChild(1));
                            // The clone is activated explicitly, but it stays hidden while its mob
                            // is inactive.
                            l_armorPiece.SetActive(true);
                        }

                        if (!l_isSetTier4)
                        {
                            l_armorType = UnityEngine.Random.Range(0, 3);
                            l_index = UnityEngine.Random.Range(0, 3);
                        }
                        else
                        {
                            l_armorType = UnityEngine.Random.Range(0, 2);
                            l_index = UnityEngine.Random.Range(0, 2);
                        }

                        if (l_armorType == l_index)
                        {
                            // The helmet reads HelmetList at the same 1-based tier and is parented
                            // one level deeper, under GetChild(0).GetChild(0).GetChild(1).
                            GameObject l_helmetPiece = Instantiate(ObjectList.Instance.ShopManager.HelmetList[l_armorTier - 1], p_enemy.transform.GetChild(0).GetChild(0).GetChild(1).position, p_enemy.transform.GetChild(0).GetChild(0).GetChild(1).rotation, p_enemy.transform.GetChild(0).GetChild(0).GetChild(1));
                            l_helmetPiece.SetActive(true);
                        }
                        break;
                    case e_ENEMYTIER.ELITE:
                        // Since we have no Tier 5 armor set, we decrease to Tier 4 if Tier 5 is rolled
                        if (l_armorTier == 12)
                        {
                            l_armorTier--;
                        }

                        // With the set flag the rolls are skipped, and l_armorType and l_index
                        // still hold their initial 0, so the match below is certain: top-band
                        // elites always get both body armor and helmet. Otherwise each pair of
                        // rolls over 0-1 matches half the time.
                        if (!l_isSetTier4)
                        {
                            l_armorType = UnityEngine.Random.Range(0, 2);
                            l_index = UnityEngine.Random.Range(0, 2);
                        }

                        if (l_armorType == l_index)
                        {
                            GameObject l_armorPiece = Instantiate(ObjectList.Instance.ShopManager.ArmorList[l_armorTier - 1], p_enemy.transform.GetChild(0).GetChild(1).position, p_enemy.transform.GetChild(0).GetChild(1).rotation, p_enemy.transform.GetChild(0).GetChild(1));
                            l_armorPiece.SetActive(true);
                        }

                        // The flag skips this roll as well, leaving both values at 0. Without the
                        // flag, a new pair overwrites the first and decides the helmet.
                        if (!l_isSetTier4)
                        {
                            l_armorType = UnityEngine.Random.Range(0, 2);
                            l_index = UnityEngine.Random.Range(0, 2);
                        }

                        if (l_armorType == l_index)
                        {
                            GameObject l_helmetPiece = Instantiate(ObjectList.Instance.ShopManager.HelmetList[l_armorTier - 1], p_enemy.transform.GetChild(0).GetChild(0).GetChild(1).position, p_enemy.transform.GetChild(0).GetChild(0).GetChild(1).rotation, p_enemy.transform.GetChild(0).GetChild(0).GetChild(1));
                            l_helmetPiece.SetActive(true);
                        }

                        // Every elite that reaches this point gets a shield, with no roll. It
                        // reads ShieldList at the same tier and is parented under
                        // GetChild(1).GetChild(0).GetChild(2).
                        GameObject l_shieldPiece = Instantiate(ObjectList.Instance.ShopManager.ShieldList[l_armorTier - 1], p_enemy.transform.GetChild(1).GetChild(0).GetChild(2).position, p_enemy.transform.GetChild(1).GetChild(0).GetChild(2).rotation, p_enemy.transform.GetChild(1).GetChild(0).GetChild(2));
                        l_shieldPiece.SetActive(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Used to select the weapon based on enemy tier and Player weapon sub type.
        /// </summary>
        /// <param name="p_enemyTier">Enemy Tier</param>
        /// <param name="p_enemy">Enemy gameobject</param>
        private void TierWeaponSelection(e_ENEMYTIER p_enemyTier, GameObject p_enemy)
        {
            // Outside Blacksmith challenges this is a 1-based tier, and 1 is subtracted when
            // indexing. In a Blacksmith challenge it is used directly as the list index.
            int l_weaponTier = 0;
            // Rolled only outside Blacksmith challenges. It is compared with the e_WEAPONSUBTYPE
            // values to choose the sword, blunt or spear list.
            int l_weaponSubType;

            switch (p_enemyTier)
            {
                case e_ENEMYTIER.TRASH:
                    // Normal trash fights: more than 9 wins in the current city give tier 2,
                    // otherwise tier 1.
                    if (ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TUTORIAL)
                    {
                        switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                        {
                            case e_CITIES.CITY1:
                                if (ObjectList.Instance.MainManager.CombatWonCity1 > 9)
                                {
                                    l_weaponTier = 2;
                                }
                                else
                                {
                                    l_weaponTier = 1;
                                }
                                break;
                            case e_CITIES.CITY2:
                                if (ObjectList.Instance.MainManager.CombatWonCity2 > 9)
                                {
                                    l_weaponTier = 2;
                                }
                                else
                                {
                                    l_weaponTier = 1;
                                }
                                break;
                            case e_CITIES.CITY3:
                                if (ObjectList.Instance.MainManager.CombatWonCity3 > 9)
                                {
                                    l_weaponTier = 2;
                                }
                                else
                                {
                                    l_weaponTier = 1;
                                }
                                break;
                        }
                    }
                    else if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.BLACKSMITHCHALLENGE)
                    {
                        // Blacksmith trash copy the tier of the weapon on the player's weapon
                        // collider, cast from its WeaponTier value to int.
                        l_weaponTier = (int)ObjectList.Instance.Character.WeaponCollider.GetComponent<Weapon>().WeaponTier;
                    }
                    else
                    {
                        // Only tutorial trash reaches this branch, and it gets tier 1.
                        l_weaponTier = 1;
                    }
                    break;
                case e_ENEMYTIER.ELITE:
                    // Elite weapon bands widen with each city: City 1 switches at 5 and 10 wins,
                    // City 2 at 10 and 20, City 3 at 15 and 30. Below the first mark the tier is 1
                    // or 2, below the second it is 2 or 3, and at or above the second it is always
                    // 3.
                    switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
                    {
                        case e_CITIES.CITY1:
                            if (ObjectList.Instance.MainManager.CombatWonCity1 < 5)
                            {
                                l_weaponTier = UnityEngine.Random.Range(1, 3);
                            }
                            else if (ObjectList.Instance.MainManager.CombatWonCity1 < 10)
                            {
                                l_weaponTier = UnityEngine.Random.Range(2, 4);
                            }
                            else
                            {
                                l_weaponTier = 3;
                            }
                            break;
                        case e_CITIES.CITY2:
                            if (ObjectList.Instance.MainManager.CombatWonCity2 < 10)
                            {
                                l_weaponTier = UnityEngine.Random.Range(1, 3);
                            }
                            else if (ObjectList.Instance.MainManager.CombatWonCity2 < 20)
                            {
                                l_weaponTier = UnityEngine.Random.Range(2, 4);
                            }
                            else
                            {
                                l_weaponTier = 3;
                            }
                            break;
                        case e_CITIES.CITY3:
                            if (ObjectList.Instance.MainManager.CombatWonCity3 < 15)
                            {
                                l_weaponTier = UnityEngine.Random.Range(1, 3);
                            }
                            else if (ObjectList.Instance.MainManager.CombatWonCity3 < 30)
                            {
                                l_weaponTier = UnityEngine.Random.Range(2, 4);
                            }
                            else
                            {
                                l_weaponTier = 3;
                            }
                            break;
                    }
                    break;
            }

            // Blacksmith mobs carry the player's current weapon subtype. The list is indexed with
            // l_weaponTier itself rather than l_weaponTier - 1, and no city offset is added. A
            // subtype other than these three places no weapon.
            if (ObjectList.Instance.CombatManager.CurrentCombatType == e_COMBATTYPES.BLACKSMITHCHALLENGE)
            {
                switch (ObjectList.Instance.Character.WeaponSubType)
                {
                    case e_WEAPONSUBTYPE.BLUNT:
                        GameObject l_enemyPiece = Instantiate(ObjectList.Instance.ShopManager.BluntList[l_weaponTier], p_enemy.transform.GetChild(2).GetChild(0).GetChild(2).position, p_enemy.transform.GetChild(2).GetChild(0).GetChild(2).rotation, p_enemy.transform.GetChild(2).GetChild(0).GetChild(2));
                        l_enemyPiece.SetActive(true);
                        break;
                    case e_WEAPONSUBTYPE.SPEAR:
                        l_enemyPiece = Instantiate(ObjectList.Instance.ShopManager.SpearList[l_weaponTier], p_enemy.transform.GetChild(2).GetChild(0).GetChild(2).position, p_enemy.transform.GetChild(2).GetChild(0).GetChild(2).rotation, p_enemy.transform.GetChild(2).GetChild(0).GetChild(2));
                        l_enemyPiece.SetActive(true);
                        break;
                    case e_WEAPONSUBTYPE.SWORD:
                        l_enemyPiece = Instantiate(ObjectList.Instance.ShopManager.SwordList[l_weaponTier], p_enemy.transform.GetChild(2).GetChild(0).GetChild(2).position, p_enemy.transform.GetChild(2).GetChild(0).GetChild(2).rotation, p_enemy.transform.GetChild(2).GetChild(0).GetChild(2));
                        l_enemyPiece.SetActive(true);
                        break;
                }
            }
            else
            {
                // +3 in list each time so we skip the previous weapon set (3 items)
                if (ObjectList.Instance.WorldMapManager.CurrentCityLocation > e_CITIES.CITY1)
                {
                    // Example for a city whose enum value is 2: tier 3 becomes 3 + 2 * 3 = 9.
                    l_weaponTier = l_weaponTier + ((int)ObjectList.Instance.WorldMapManager.CurrentCityLocation * 3);
                }

                // Spartan heroes let the mob roll three subtype values (0, 1 or 2); other classes
                // roll only 0 or 1. Which weapons can appear therefore depends on the integer
                // values of SWORD and BLUNT in e_WEAPONSUBTYPE.
                if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.SPARTAN)
                {
                    l_weaponSubType = UnityEngine.Random.Range(0, 3);
                }
                else
                {
                    l_weaponSubType = UnityEngine.Random.Range(0, 2);
                }

                GameObject l_enemyPiece;
                // Every weapon is parented to GetChild(2).GetChild(0).GetChild(2) of the mob,
                // taking that transform's position and rotation.
                Transform l_weaponParent = p_enemy.transform.GetChild(2).GetChild(0).GetChild(2);
                if (l_weaponSubType == (int)e_WEAPONSUBTYPE.SWORD)
                {
                    // In City 3 a sword tier of 9 is lowered to 8, so SwordList[7] is read instead
                    // of SwordList[8].
                    if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3 && l_weaponTier == 9)
                    {
                        l_weaponTier--;
                    }
                    l_enemyPiece = Instantiate(ObjectList.Instance.ShopManager.SwordList[l_weaponTier - 1], l_weaponParent.position, l_weaponParent.rotation, l_weaponParent);
                    l_enemyPiece.SetActive(true);
                }
                else if (l_weaponSubType == (int)e_WEAPONSUBTYPE.BLUNT)
                {
                    // Blunt weapons read BluntList at the tier as computed, with no adjustment.
                    l_enemyPiece = Instantiate(ObjectList.Instance.ShopManager.BluntList[l_weaponTier - 1], l_weaponParent.position, l_weaponParent.rotation, l_weaponParent);
                    l_enemyPiece.SetActive(true);
                }
                else
                {
                    // Any roll matching neither SWORD nor BLUNT gets a spear, and the tier is
                    // shifted before indexing: tiers 1 to 4 gain 1, and tiers 5 and above gain 2.
                    // Example: 3 becomes 4 and reads SpearList[3]; 5 becomes 7 and reads
                    // SpearList[6]; 9 becomes 11 and reads SpearList[10].
                    if (l_weaponTier > 3)
                    {
                        if (l_weaponTier > 6)
                        {
                            l_weaponTier = l_weaponTier + 2;
                        }
                        else if (l_weaponTier == 4)
                        {
                            l_weaponTier++;
                        }
                        else
                        {
                            l_weaponTier = l_weaponTier + 2;
                        }
                    }
                    else
                    {
                        l_weaponTier++;
                    }

                    // The shifted tier is still treated as 1-based, hence the - 1 when indexing.
                    l_enemyPiece = Instantiate(ObjectList.Instance.ShopManager.SpearList[l_weaponTier - 1], l_weaponParent.position, l_weaponParent.rotation, l_weaponParent);
                    l_enemyPiece.SetActive(true);
                }
            }
        }
    }
}
