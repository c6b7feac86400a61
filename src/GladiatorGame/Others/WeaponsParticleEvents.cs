/*
 * Plays weapon slash and stab particle effects found at fixed child positions. One second after
 * Start it caches the first child of child 8 as the stab effect, plus the first child of child 4
 * as the slash effect under the conditions noted below. The Play methods fetch the same objects
 * themselves when the cache is still empty, for example when called within that first second.
 */
using GladiatorGame.Manager;
using System.Collections;
using UnityEngine;

namespace GladiatorGame.Others
{
    public class WeaponsParticleEvents : MonoBehaviour
    {
        ParticleSystem m_slashParticle;
        ParticleSystem m_stabParticle;

        private void Start()
        {
            StartCoroutine(ParticleSystemRefs());
        }

        private IEnumerator ParticleSystemRefs()
        {
            yield return new WaitForSeconds(1);

            // Only the Gladiator class looks up a slash effect here, and only if child 4 has any
            // children.
            if (ObjectList.Instance.SaveManager.CurrentHeroClass == e_HEROCLASS.GLADIATOR)
            {
                if (transform.GetChild(4).childCount > 0)
                {
                    m_slashParticle = transform.GetChild(4).GetChild(0).GetComponent<ParticleSystem>();
                }
            }

            m_stabParticle = transform.GetChild(8).GetChild(0).GetComponent<ParticleSystem>();
        }

        public void PlaySlashParticle()
        {
            // Here the slash child is taken without the class or child-count check that the
            // delayed lookup applies.
            if(m_slashParticle == null)
            {
                m_slashParticle = transform.GetChild(4).GetChild(0).GetComponent<ParticleSystem>();
            }

            m_slashParticle.Play();
        }

        public void PlayStabParticle()
        {
            if(m_stabParticle == null)
            {
                m_stabParticle = transform.GetChild(8).GetChild(0).GetComponent<ParticleSystem>();
            }

            m_stabParticle.Play();
        }
    }
}
