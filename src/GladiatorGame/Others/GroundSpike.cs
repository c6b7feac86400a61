/*
 * Runs one ground spike. DeactivateSpike plays the spike animation and sound and makes the
 * collider a damaging trigger from 0.3 to 1.05 seconds. Two seconds after that it disables the
 * grandparent object. A hit while armed deals 20% of TotalHitPoints and briefly stops player
 * movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class GroundSpike : MonoBehaviour
    {
        private Animator m_anim;
        private Collider m_collider;
        private AudioSource m_spikeAudioSource;
        private bool m_isLaunching;

        private void Start()
        {
            // The Animator is on the parent, and the object hidden at the end is the parent's
            // parent.
            m_anim = transform.parent.GetComponent<Animator>();
            m_collider = GetComponent<Collider>();
            m_spikeAudioSource = GetComponent<AudioSource>();
        }

        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.tag == "Player" && m_isLaunching)
            {
                int[] l_infos = new int[7];
                l_infos[0] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.2f);
                ObjectList.Instance.Character.SendMessage("TakingDamage", l_infos);
                // Turning the trigger off after a hit ends further trigger hits for this launch,
                // and the collider then blocks like a solid one.
                m_collider.isTrigger = false;
                StartCoroutine(ObjectList.Instance.Character.TempPlayerMovementDisable());
            }
        }

        public IEnumerator DeactivateSpike()
        {
            yield return new WaitForEndOfFrame();
            m_anim.SetTrigger("Spike");
            m_spikeAudioSource.Play();
            yield return new WaitForSeconds(0.3f);
            m_isLaunching = true;
            m_collider.isTrigger = true;
            yield return new WaitForSeconds(0.75f);
            m_isLaunching = false;
            m_collider.isTrigger = false;
            yield return new WaitForSeconds(2f);
            transform.parent.parent.gameObject.SetActive(false);
        }
    }
}
