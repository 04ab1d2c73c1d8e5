// A stand-in for the Unity engine's navigation, which these machines lack: no navigation mesh, the
// agent goes straight toward its destination at a fixed speed.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private const float speed = 3.5f;

        public bool autoBraking = true;
        public Vector3 destination;

        /// <summary>
        /// The straight path is found at once, so none is ever pending.
        /// </summary>
        public bool pathPending
        {
            get { return false; }
        }

        public float remainingDistance
        {
            get { return (destination - transform.position).magnitude; }
        }

        void Update()
        {
            float step = speed * Time.deltaTime;
            float distance = remainingDistance;
            transform.position = distance <= step ? destination : transform.position + (destination - transform.position) * (step / distance);
        }
    }
}
