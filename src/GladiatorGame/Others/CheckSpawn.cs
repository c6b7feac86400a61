using UnityEngine;

namespace GladiatorGame.Others
{
    [RequireComponent(typeof(Rigidbody))]
    public class CheckSpawn : MonoBehaviour
    {
        /// <summary>
        /// A count, not a flag, so the spawn reads free only once every collider inside has left.
        /// </summary>
        private int m_occupants;

        /// <summary>
        /// Detect if current spawn is occupied by a mob.
        /// </summary>
        /// <param name="p_other"> Current object colliding the spawn area.</param>
        private void OnTriggerEnter(Collider p_other)
        {
            // Any collider counts, not only mobs.
            m_occupants++;
        }

        /// <summary>
        /// Detect if current spawn is occupied by a mob.
        /// <param name="p_other"> Object not anymore colliding the spawn area.</param>
        /// </summary>
        private void OnTriggerExit(Collider p_other)
        {
            m_occupants--;
        }

        public bool isSpawnOccupied
        {
            get { return m_occupants > 0; }
        }
    }
}
