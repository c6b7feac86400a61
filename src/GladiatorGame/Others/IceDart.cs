using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    /// <summary>
    /// Launches an ice dart. Start runs a sequence that waits out the current state of the parent
    /// Animator, aims at the player, plays a sound and then lets FixedUpdate push the parent
    /// forward. Contact deals 5% of TotalHitPoints before launch and 15% after.
    /// </summary>
    public class IceDart : MonoBehaviour
    {
        private Animator m_anim;
        private AudioSource m_dartAudioSource;
        private bool m_isLaunching;

        private void Start()
        {
            m_anim = GetComponentInParent<Animator>();
            m_dartAudioSource = GetComponent<AudioSource>();

            StartCoroutine(WaitAndLaunchDart());
        }

        private IEnumerator WaitAndLaunchDart()
        {
            m_isLaunching = false;
            yield return new WaitForSeconds(m_anim.GetCurrentAnimatorStateInfo(0).length);
            // The dart aims once, after the animation length has passed, and keeps that direction
            // in flight rather than tracking the player.
            transform.LookAt(ObjectList.Instance.Player.transform); 
            yield return new WaitForSeconds(0.75f);
            m_dartAudioSource.Play();
            yield return new WaitForSeconds(0.25f);
            m_isLaunching = true;
        }

        private void FixedUpdate()
        {
            if(!m_isLaunching)
            {
                return;
            }
            // Moves the parent, not this object, along this object's forward at 50 units a second;
            // inside FixedUpdate, Time.deltaTime is the fixed step.
            transform.parent.position += transform.forward * 50f * Time.deltaTime;
        }

        private void OnTriggerEnter(Collider p_other)
        {
            if (p_other.tag == "Player")
            {
                int[] l_infos = new int[7];
                if (!m_isLaunching)
                {
                    // With 300 hit points, this gives 15 before launch and 45 after.
                    l_infos[0] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.05f);
                }
                else
                {
                    l_infos[0] = (int)(ObjectList.Instance.Character.TotalHitPoints * 0.15f);
                }
                ObjectList.Instance.Character.SendMessage("TakingDamage", l_infos);
            }
        }
    }
}
