/*
 * Damage-over-time zone. A player entering the trigger starts a coroutine that, once per second
 * while combat is on, sends TakingDamage with 3% of the character's TotalHitPoints in the first of
 * seven slots; leaving stops it. The zone's parent is switched off either 12 seconds after
 * DeactivatePlagueZone starts or at once through StopDeactivateCoroutine.
 */
using GladiatorGame.Core;
using GladiatorGame.Manager;
using System.Collections;
using UnityEngine;

namespace GladiatorGame.Others
{
    public class Plague : MonoBehaviour
    {
        private Coroutine m_damageCo;

        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                // Each entry overwrites the stored handle, and exit stops only the latest one.
                m_damageCo = StartCoroutine(PlagueDamagePerSecond());
            }
        }

        private void OnTriggerExit(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                StopCoroutine(m_damageCo);
            }
        }

        private IEnumerator PlagueDamagePerSecond()
        {
            while (ObjectList.Instance.MainManager.CombatIsOn)
            {
                yield return new WaitForSeconds(1f);

                // With 500 total hit points each tick deals 15; the cast truncates, so below 34
                // hit points a tick deals 0.
                int[] t_damage = new int[7] { (int)(ObjectList.Instance.Character.TotalHitPoints * 0.03f), 0, 0, 0, 0, 0, 0 };

                ObjectList.Instance.Character.SendMessage("TakingDamage", t_damage);
            }
        }

        public IEnumerator DeactivatePlagueZone()
        {
            yield return new WaitForSeconds(12f);

            transform.parent.gameObject.SetActive(false);
        }

        private void StopDeactivateCoroutine()
        {
            StopAllCoroutines();

            transform.parent.gameObject.SetActive(false);

        }
       
    }
}
