/*
 * Plays both foot braking particles and switches the character's feet audio to a one-shot braking
 * sound for the length of the current animation state. After that it switches back to the looping
 * running sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class FeetParticleEvents : MonoBehaviour
    {
        private ParticleSystem m_leftFootRunParticle;
        private ParticleSystem m_rightFootRunParticle;

        private void Start()
        {
            // Both systems sit at child 1 under children 0 and 1, and Start has to run before
            // PlayRapidBrakingParticle can use them.
            m_leftFootRunParticle = transform.GetChild(0).GetChild(1).GetComponent<ParticleSystem>();
            m_rightFootRunParticle = transform.GetChild(1).GetChild(1).GetComponent<ParticleSystem>();
        }

        public void PlayRapidBrakingParticle()
        {
            m_leftFootRunParticle.Play();
            m_rightFootRunParticle.Play();
            StartCoroutine(RapidBrakingSoundEvent());
        }

        private IEnumerator RapidBrakingSoundEvent()
        {
            ObjectList.Instance.Character.FeetAudioSource.clip = ObjectList.Instance.RapidBrakingSound;
            ObjectList.Instance.Character.FeetAudioSource.loop = false;
            // Clip and loop are set even when the source is disabled, so it holds the right clip
            // once enabled again; only Play is skipped.
            if (ObjectList.Instance.Character.FeetAudioSource.enabled)
            {
                ObjectList.Instance.Character.FeetAudioSource.Play();
            }
            // The wait length is read from layer 0 of this object's Animator in the same frame the
            // braking sound starts.
            yield return new WaitForSeconds(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
            ObjectList.Instance.Character.FeetAudioSource.clip = ObjectList.Instance.RunningSound;
            ObjectList.Instance.Character.FeetAudioSource.loop = true;
            if (ObjectList.Instance.Character.FeetAudioSource.enabled)
            {
                ObjectList.Instance.Character.FeetAudioSource.Play();
            }
        }
    }
}
