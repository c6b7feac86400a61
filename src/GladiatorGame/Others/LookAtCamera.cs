/*
 * Keeps the combat camera aimed at and trailing the player. Each physics step it refreshes the
 * player reference from ObjectList and aims at the player, or at a point 3 units along x and 3
 * below while a boss is introduced. Only while combat is on, it also steps toward a spot
 * m_desiredHeight above the player and m_offSet along z. ChangeCameraAngle swaps those two
 * distances and the combat camera's field of view between two presets, so the next FixedUpdate
 * moves the camera toward the new spot.
 */
using GladiatorGame.Manager;
using UnityEngine;

namespace GladiatorGame.Others
{
    public class LookAtCamera : MonoBehaviour
    {
        private float m_smooth;
        private float m_offSet;
        private float m_desiredHeight;
        private Transform m_target;

        private void Start()
        {
            m_offSet = -2.5f;
            m_desiredHeight = 7.5f;

            m_target = ObjectList.Instance.Player.transform;
        }

        private void FixedUpdate()
        {
            // Time.deltaTime inside FixedUpdate returns the fixed step, so with a 0.02 s step the
            // camera moves at most 0.3 units per call, which is 15 units per second.
            m_smooth = 15f * Time.deltaTime;

            m_target = ObjectList.Instance.Player.transform;

            if (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
            {
                transform.LookAt(m_target);
            }
            else
            {
                transform.LookAt(m_target.position + new Vector3(3f, -3f, 0));
            }

            if (ObjectList.Instance.MainManager.CombatIsOn)
            {
                // Movement is gated on z alone, though the goal also includes x and y. With the
                // camera at z 0 and m_offSet -2.5 the threshold is -2.5, so a player at z 1 makes
                // it move; only an exact z match skips the move.
                if(ObjectList.Instance.Player.transform.position.z > transform.position.z + m_offSet)
                {
                    transform.position = Vector3.MoveTowards(transform.position, ObjectList.Instance.Player.transform.position + new Vector3(0, m_desiredHeight, m_offSet), m_smooth);

                    if (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                    {
                        transform.LookAt(m_target);
                    }
                }
                else if (ObjectList.Instance.Player.transform.position.z < transform.position.z + m_offSet)
                {
                    transform.position = Vector3.MoveTowards(transform.position, ObjectList.Instance.Player.transform.position + new Vector3(0, m_desiredHeight, m_offSet), m_smooth);
                    if (!ObjectList.Instance.CombatManager.BossIsBeingIntroduced)
                    {
                        transform.LookAt(m_target);
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private void ChangeCameraAngle()
        {
            if(ObjectList.Instance.MainManager.CombatIsOn || ObjectList.Instance.MainManager.CombatIsStarting)
            {
                // View 1 sits lower and closer (4 back, 5 up, 70° field of view); any other value
                // restores the Start defaults with 60°. Outside combat or its start, nothing
                // changes.
                if(ObjectList.Instance.MainManager.CombatCameraView == 1)
                {
                    m_offSet = -4f;
                    m_desiredHeight = 5f;

                    ObjectList.Instance.CombatCamera.fieldOfView = 70;
                    ObjectList.Instance.CombatCamera.nearClipPlane = 2.8f;
                }
                else
                {
                    m_offSet = -2.5f;
                    m_desiredHeight = 7.5f;

                    ObjectList.Instance.CombatCamera.fieldOfView = 60;
                    ObjectList.Instance.CombatCamera.nearClipPlane = 2.8f;
                }
            }
        }
    }

}
