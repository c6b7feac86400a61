/*
 * Opens and closes an arena gate by counting the player and tagged mobs inside its trigger. While
 * the gate is closed, Stay opens it once anyone is counted and combat is not starting or the
 * countdown shows "3". Exit starts CloseGate when the count drops below one. In the second and
 * third cities, the structure at child 0 loses its collider and NavMeshObstacle while the gate is
 * open and gets them back when it closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class Gate : MonoBehaviour
    {
        private Animator m_gateAnim;
        /// <summary>
        /// Only the Player, Trash, Elite, SemiChampion and Champion tags change this count.
        /// </summary>
        private int m_nbEntityInside;

        private void Start()
        {
            m_gateAnim = GetComponent<Animator>();
        }

        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.tag == "Player")
            {               
                m_nbEntityInside++;
                // Entering pulls the near clip plane to 2.8; leaving sets it back to 0.75 for
                // camera view 0 and to 2 for any other view.
                ObjectList.Instance.CombatCamera.nearClipPlane = 2.8f;
            }
            else if (p_other.tag == "Trash" || p_other.tag == "Elite" ||
                     p_other.tag == "SemiChampion" || p_other.tag == "Champion")
            {
                m_nbEntityInside++;
            }
        }

        private void OnTriggerStay(Collider p_other)
        {
            if (!m_gateAnim.GetBool("IsOpen"))
            {
                // The "3" check lets the gate open at that countdown step even while combat is
                // starting.
                if (ObjectList.Instance.MainManager.CombatIsStarting == false || ObjectList.Instance.FightTimerCountdownText.text == "3")
                {
                    if (m_nbEntityInside > 0)
                    {
                        m_gateAnim.SetBool("IsOpen", true);
                        if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2 ||
                           ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3)
                        {
                            // Disable collider of the structure of Tournament 2 and 3 so mobs can go out of the Champion arena after dying.
                            transform.GetChild(0).GetComponent<Collider>().enabled = false;
                            transform.GetChild(0).GetComponent<NavMeshObstacle>().enabled = false;
                        }
                    }
                }
            }
        }

        private void OnTriggerExit(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                m_nbEntityInside--;
                if(ObjectList.Instance.MainManager.CombatCameraView == 0)
                {
                    ObjectList.Instance.CombatCamera.nearClipPlane = 0.75f;
                }
                else
                {
                    ObjectList.Instance.CombatCamera.nearClipPlane = 2f;
                }
            }
            else if (p_other.tag == "Trash" || p_other.tag == "Elite" ||
                     p_other.tag == "SemiChampion" || p_other.tag == "Champion")
            {
                m_nbEntityInside--;
            }

            // Checked after every exit, tagged or not, so an untagged object leaving while nobody
            // is counted also starts a close.
            if (m_nbEntityInside < 1)
            {
                StartCoroutine(CloseGate());
            }
        }

        private IEnumerator CloseGate()
        {
            // The city is read after the one-second delay, at the moment the gate closes.
            yield return new WaitForSeconds(1f);
            m_gateAnim.SetBool("IsOpen", false);
            if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2 ||
                   ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY3)
            {
                // Enable collider of the structure of Tournament 2 and 3 again.
                transform.GetChild(0).GetComponent<Collider>().enabled = true;
                transform.GetChild(0).GetComponent<NavMeshObstacle>().enabled = true;
            }
        }
    }
}
