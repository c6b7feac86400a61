/*
 * Damages the player for 15% of TotalHitPoints on first contact, then holds them at the hook's
 * position every physics step they stay inside.
 */
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class Hook : MonoBehaviour
    {
        /// <summary>
        /// Never reset, so one hook instance deals damage only once, however often the player
        /// re-enters.
        /// </summary>
        private bool m_hasDamagedPlayer;

        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.tag == "Player" && !m_hasDamagedPlayer)
            {
                int[] l_infos = new int[7];
                l_infos[0] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.15f);
                ObjectList.Instance.Character.SendMessage("TakingDamage", l_infos);
                m_hasDamagedPlayer = true;
            }
        }

        private void OnTriggerStay(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                p_other.transform.position = transform.position;
            }
        }
    }
}
