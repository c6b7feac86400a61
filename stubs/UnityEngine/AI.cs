// Stand-in for UnityEngine.AI (the navigation system): NavMeshAgent and NavMeshObstacle. There is
// no nav mesh: an agent walks in a straight line toward its destination, and an obstacle is only
// its enabled flag.
namespace UnityEngine.AI
{
    /// <summary>
    /// A walking agent: each frame, unless stopped or disabled, it moves its transform straight toward
    /// its destination at speed * Time.deltaTime.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        private Vector3 m_destination;
        private bool m_hasDestination;

        /// <summary>A stopped agent stays where it is.</summary>
        public bool isStopped { get; set; }

        /// <summary>Top speed in units per second; 3.5 by default.</summary>
        public float speed { get; set; } = 3.5f;

        /// <summary>Where the agent goes. It stays put until one is set.</summary>
        public Vector3 destination
        {
            get
            {
                return m_destination;
            }
            set
            {
                m_destination = value;
                m_hasDestination = true;
            }
        }

        /// <summary>
        /// The last frame's move divided by its time (zero when it did not move). A value set from
        /// outside lasts until the next frame's move.
        /// </summary>
        public Vector3 velocity { get; set; }

        /// <summary>Moves toward the destination, called each frame by the frame loop while enabled.</summary>
        private void Update()
        {
            if (isStopped || !m_hasDestination)
            {
                velocity = Vector3.zero;
                return;
            }
            Vector3 t_start = transform.position;
            transform.position = Vector3.MoveTowards(t_start, m_destination, speed * Time.deltaTime);
            velocity = (transform.position - t_start) / Time.deltaTime;
        }
    }

    /// <summary>A nav mesh hole, here only its enabled flag.</summary>
    public class NavMeshObstacle : Behaviour
    {
    }
}
