using UnityEngine;

namespace GladiatorGame.Others
{
    [RequireComponent(typeof(Rigidbody))]
    public class CheckSpawn : MonoBehaviour
    {
        /// <summary>
        /// A single flag, not a count: when one of two overlapping colliders leaves, the spawn
        /// reads free though the other is still inside.
        /// </summary>
        private bool m_isOccupied;

        /// <summary>
        /// Detect if current spawn is occupied by a mob.
        /// </summary>
        /// <param name="p_other"> Current object colliding the spawn area.</param>
        private void OnTriggerEnter(Collider p_other)
        {
            // Any collider counts, not only mobs.
            m_isOccupied = true;        
        }

        /// <summary>
        /// Detect if current spawn is occupied by a mob.
        /// <param name="p_other"> Object not anymore colliding the spawn area.</param>
        /// </summary>
        private void OnTriggerExit(Collider p_other)
        {
            m_isOccupied = false;
        }

        public bool isSpawnOccupied
        {
            get { return m_isOccupied; }
        }
    }
}
