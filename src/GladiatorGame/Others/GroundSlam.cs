/*
 * Applies a ground slam's damage and hold for whichever side cast it. Start finds the caster in
 * the parents. Under the player's Character it takes the player's Strength and hits Enemy tags.
 * Otherwise it takes Strength from a GroundSmashChampion, or failing that a SemiChampion, hits
 * only the player and halves the Animator speed. Damage grows with the slam's z scale.
 */
using UnityEngine;
using UnityEngine.AI;
using GladiatorGame.AI;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class GroundSlam : MonoBehaviour
    {
        private int m_ownerStrength;
        private bool m_hasBeenCastByPlayer;

        private void Start()
        {
            if (GetComponentInParent<Character.Character>())
            {
                m_ownerStrength = ObjectList.Instance.Character.Strength;
                m_hasBeenCastByPlayer = true;
            }
            else
            {
                // SemiChampion is the fallback when no GroundSmashChampion is found, so one of the
                // two must be among the parents.
                if (GetComponentInParent<GroundSmashChampion>())
                {
                    m_ownerStrength = GetComponentInParent<GroundSmashChampion>().Strength;
                }
                else
                {
                    m_ownerStrength = GetComponentInParent<SemiChampion>().Strength;
                }
                GetComponent<Animator>().speed = 0.5f;
            }
        }

        private void OnTriggerEnter(Collider p_other)
        {
            if ((p_other.tag == "Enemy" && m_hasBeenCastByPlayer) || (p_other.tag == "Player" && !m_hasBeenCastByPlayer))
            {
                int[] l_infos = new int[7];
                l_infos[1] = 2;
                // Damage tiers by localScale.z: above 2.5 gives 18 times strength, above 2 up to
                // 2.5 gives 12 times, and anything else 6 times; strength 10 at z 2.2 gives 120.
                if (transform.localScale.z > 2f)
                {
                    if(transform.localScale.z > 2.5f)
                    {
                        l_infos[0] = m_ownerStrength * 18;
                    }
                    else
                    {
                        l_infos[0] = m_ownerStrength * 12;
                    }
                }
                else
                {
                    l_infos[0] = m_ownerStrength * 6;
                }

                if (m_hasBeenCastByPlayer)
                {
                    // The message goes to the NavMeshAgent's object, found from the parents of the
                    // collider that was hit.
                    p_other.GetComponentInParent<NavMeshAgent>().SendMessage("TakingDamage", l_infos);
                }
                else
                {
                    ObjectList.Instance.Character.SendMessage("TakingDamage", l_infos);
                }
            }
        }

        private void OnTriggerStay(Collider p_other)
        {
            if (p_other.tag == "Enemy" && m_hasBeenCastByPlayer && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.CHAMPION &&
                ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TOURNAMENT)
            {
                NavMeshAgent agent = p_other.GetComponentInParent<NavMeshAgent>();
                // Each physics step stops the agent and snaps it to the slam's centre.
                // OnTriggerExit lets it move again under the same conditions.
                agent.isStopped = true;
                agent.transform.position = transform.position;
            }
        }

        private void OnTriggerExit(Collider p_other)
        {
            if (p_other.tag == "Enemy" && m_hasBeenCastByPlayer && ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.CHAMPION &&
                ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.TOURNAMENT)
            {
                p_other.GetComponentInParent<NavMeshAgent>().isStopped = false;
            }
        }
    }
}
