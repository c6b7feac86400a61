/*
 * Keeps the player's AutoTarget pointed at the nearest NavMeshAgent inside this trigger. Enter and
 * Stay compare an agent's distance to this object with the current target's, switch to the closer
 * one and cancel any pending clear. Exit and UpdateAutoTargetLifeStatus start RemoveTargetTime,
 * which clears AutoTarget and HasTarget one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using GladiatorGame.AI;
using GladiatorGame.Character;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class ClosestEnemyDetector : MonoBehaviour
    {
        /// <summary>
        /// Counted only through enter and exit events; Exit uses it to tell whether any agent is
        /// still inside.
        /// </summary>
        private int m_enemiesInside;
        private bool m_isRemovingTarget;
        /// <summary>
        /// Kept so a new target can cancel the pending clear. The flag is reset by hand after each
        /// stop because the coroutine's own reset never runs.
        /// </summary>
        private Coroutine m_removeTargetCo;

        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.GetComponent<NavMeshAgent>())
            {
                m_enemiesInside++;
                // With no valid target, any entering agent is taken at once, alive or not. With a
                // target, only an agent that is strictly closer replaces it.
                if (ObjectList.Instance.Character.AutoTarget != null &&
                    ObjectList.Instance.Character.HasTarget == true)
                {
                    if (Vector3.Distance(p_other.transform.position, transform.position) <
                        Vector3.Distance(ObjectList.Instance.Character.AutoTarget.position, transform.position))
                    {
                        ObjectList.Instance.Character.AutoTarget = p_other.transform;
                        if (m_removeTargetCo != null)
                        {
                            StopCoroutine(m_removeTargetCo);
                            m_isRemovingTarget = false;
                        }
                    }
                }
                else
                {
                    ObjectList.Instance.Character.AutoTarget = p_other.transform;
                    ObjectList.Instance.Character.HasTarget = true;
                    if (m_removeTargetCo != null)
                    {
                        StopCoroutine(m_removeTargetCo);
                        m_isRemovingTarget = false;
                    }
                }
            }
        }

        private void OnTriggerStay(Collider p_other)
        {
            if (p_other.GetComponent<NavMeshAgent>())
            {
                // Unlike Enter, when there is no target Stay takes an agent only if its Animator
                // reports IsAlive, so a dead agent left in range is not picked up again after a
                // clear.
                if (ObjectList.Instance.Character.AutoTarget != null &&
                    ObjectList.Instance.Character.HasTarget == true)
                {
                    if (Vector3.Distance(p_other.transform.position, transform.position) <
                        Vector3.Distance(ObjectList.Instance.Character.AutoTarget.position, transform.position))
                    {
                        ObjectList.Instance.Character.AutoTarget = p_other.transform;
                        if (m_removeTargetCo != null)
                        {
                            StopCoroutine(m_removeTargetCo);
                            m_isRemovingTarget = false;
                        }
                    }
                }
                else if (p_other.GetComponent<Animator>().GetBool("IsAlive"))
                {
                    ObjectList.Instance.Character.AutoTarget = p_other.transform;
                    ObjectList.Instance.Character.HasTarget = true;
                    if (m_removeTargetCo != null)
                    {
                        StopCoroutine(m_removeTargetCo);
                        m_isRemovingTarget = false;
                    }
                }
            }
        }

        private void OnTriggerExit(Collider p_other)
        {
            if (p_other.GetComponent<NavMeshAgent>())
            {
                m_enemiesInside--;
                // With agents still inside, a clear is queued only if the leaving agent was the
                // target, and Stay then picks a remaining live agent. With none left, the target
                // is cleared whatever it was.
                if (m_enemiesInside > 0 && p_other.transform == ObjectList.Instance.Character.AutoTarget && !m_isRemovingTarget)
                {
                    m_removeTargetCo = StartCoroutine(RemoveTargetTime());
                }
                else if (m_enemiesInside == 0 && !m_isRemovingTarget)
                {
                    m_removeTargetCo = StartCoroutine(RemoveTargetTime());
                }
            }
        }

        /// <summary>
        /// False starts the one-second clear unless one is already waiting; true does nothing.
        /// </summary>
        private void UpdateAutoTargetLifeStatus(bool p_isAlive)
        {
            if(!p_isAlive && !m_isRemovingTarget)
            {
                m_removeTargetCo = StartCoroutine(RemoveTargetTime());
            }           
        }

        private IEnumerator RemoveTargetTime()
        {
            // Set before the wait so that Exit or a dead report cannot queue a second clear
            // meanwhile.
            m_isRemovingTarget = true;
            yield return new WaitForSeconds(1f);
            ObjectList.Instance.Character.AutoTarget = null;
            ObjectList.Instance.Character.HasTarget = false;
            m_isRemovingTarget = false;
        }
    }
}
