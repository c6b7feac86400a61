/*
 * On contact with a Player-tagged collider, sends TakingDamage with slot 0 of a seven-int array
 * set to 15% of TotalHitPoints, truncated; 250 hit points gives 37.
 */
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class Boomerang : MonoBehaviour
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
    }
}
