/*
 * Homing orb. Each physics step it faces the player while the player is alive and, during combat,
 * drifts toward a point 1 unit above the player at 1.5 units per second. While combat is only
 * starting it holds still, and once neither flag is set it destroys itself. Every physics step the
 * player stays inside its trigger deals 5% of TotalHitPoints, e.g. 20 of 400.
 */
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class PlasmaOrb : MonoBehaviour
    {
        private Transform m_target;
        private Vector3 m_targetOffset;

        private void Start()
        {
            m_target = ObjectList.Instance.Player.transform;
            m_targetOffset = new Vector3(0, 1f, 0);
        }

        private void FixedUpdate()
        {
            if (ObjectList.Instance.Character.IsPlayerAlive)
            {
                transform.LookAt(m_target);
            }

            if (ObjectList.Instance.MainManager.CombatIsOn)
            {
                // m_target is cached in Start, so the orb keeps chasing the Player transform found
                // then.
                transform.position = Vector3.MoveTowards(transform.position, m_target.position + m_targetOffset, 1.5f * Time.deltaTime);
            }
            else if (!ObjectList.Instance.MainManager.CombatIsOn && ObjectList.Instance.MainManager.CombatIsStarting)
            {
                return;
            }
            else if (!ObjectList.Instance.MainManager.CombatIsOn && !ObjectList.Instance.MainManager.CombatIsStarting)
            {
                Destroy(gameObject);
            }
        }

        private void OnTriggerStay(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                int[] t_damage = new int[7] { (int)(ObjectList.Instance.Character.TotalHitPoints * 0.05f), 0, 0, 0, 0, 0, 0 };

                ObjectList.Instance.Character.SendMessage("TakingDamage", t_damage);
            }
        }

    }
}
