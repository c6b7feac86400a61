/*
 * Damages the player it touches for 15% of TotalHitPoints. DeactivateSlash, once started as a
 * coroutine, hides the slash after 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class EnergySlash : MonoBehaviour
    {
        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                int[] l_infos = new int[7];
                l_infos[0] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.15f);
                ObjectList.Instance.Character.SendMessage("TakingDamage", l_infos);
            }
        }

        /// <summary>
        /// Must be passed to StartCoroutine; calling it directly only builds an iterator and runs
        /// nothing.
        /// </summary>
        public IEnumerator DeactivateSlash()
        {
            yield return new WaitForSeconds(0.6f);
            gameObject.SetActive(false);
        }
    }
}
