/*
 * Attack hitbox whose targets depend on who cast it: Start marks it player-cast when its parent
 * carries a Character component. Enemy-cast, it hurts the player; player-cast, it hurts whatever
 * has a NavMeshAgent above the touched collider. Both amounts use the player's Strength and repeat
 * on every physics step of contact.
 */
using GladiatorGame.Character;
using GladiatorGame.Manager;
using UnityEngine;
using UnityEngine.AI;

namespace GladiatorGame.Others
{
    public class RapidAttacks : MonoBehaviour
    {
        private bool m_hasBeenCastByPlayer;

        private void Start()
        {
            if (transform.parent.GetComponent<Character.Character>())
            {
                m_hasBeenCastByPlayer = true;
            }
        }

        private void OnTriggerStay(Collider p_other)
        {
            if (p_other.tag == "Player" && !m_hasBeenCastByPlayer)
            {
                // With a Strength of 20 this deals 10, and the player-cast branch deals 15.
                int[] t_damage = new int[7] { (int)(ObjectList.Instance.Character.Strength * 0.5), 0, 0, 0, 0, 0, 0 };
                ObjectList.Instance.Character.SendMessage("TakingDamage", t_damage);
            }
            else if (p_other.GetComponentInParent<NavMeshAgent>() && m_hasBeenCastByPlayer)
            {
                int[] t_damage = new int[7] { (int)(ObjectList.Instance.Character.Strength * 0.75f), 0, 0, 0, 0, 0, 0};
                p_other.GetComponentInParent<NavMeshAgent>().SendMessage("TakingDamage", t_damage);
            }
        }
    }
}
