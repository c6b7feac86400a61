/*
 * Holds the camera at a fixed offset from one chosen target on each physics step, looking at a
 * point 1.3 units above the target.
 */
using UnityEngine;
using GladiatorGame.Manager;

namespace GladiatorGame.Others
{
    public class IntroductionCamera : MonoBehaviour
    {
        private Transform m_target;
        private Vector3 m_offset;

        private void FixedUpdate()
        {
            // The offset is subtracted, so the player's (0, -1.3, -2.75) puts the camera 1.3 up
            // and 2.75 along +z from the player. TargetBoss must have set m_target first.
            transform.position = m_target.position - m_offset;
            transform.LookAt(m_target.position + new Vector3(0f, 1.3f, 0f));
        }

        /// <summary>
        /// Position the camera in front of target.
        /// </summary>
        /// <param name="p_boss">The target ID. 0 = player, 1-3 = the first mob of wave 1, wave 2 or the last wave.</param>
        private void TargetBoss(int p_boss)
        {
            if (p_boss == 0)
            {
                m_target = ObjectList.Instance.Player.transform;
                m_offset = new Vector3(0, -1.3f, -2.75f);
            }
            // Values outside 0 to 3 leave the previous target and offset unchanged.
            if (p_boss == 1)
            {
                // Each boss target is element 0 of its wave list. The camera sits 2.75 along -z
                // for wave 1, along -x for wave 2 and along +x for the last wave.
                m_target = ObjectList.Instance.CombatManager.Wave1Mobs[0].transform;
                m_offset = new Vector3(0, -1.3f, 2.75f);
            }
            else if(p_boss == 2)
            {
                m_target = ObjectList.Instance.CombatManager.Wave2Mobs[0].transform;
                m_offset = new Vector3(2.75f, -1.3f, 0f);
            }
            else if(p_boss == 3)
            {
                m_target = ObjectList.Instance.CombatManager.LastWaveMobs[0].transform;
                m_offset = new Vector3(-2.75f, -1.3f, 0f);
            }
        }
    }
}
