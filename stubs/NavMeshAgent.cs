// Stand-in for the Unity engine's NavMeshAgent: open flat ground stands in for the NavMesh, so the
// agent walks straight toward its destination.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        private Vector3 target;

        private bool hasTarget;

        public float speed = 3.5f;

        /// <summary>
        /// The agent stands still until a destination is set.
        /// </summary>
        public Vector3 destination
        {
            get => hasTarget ? target : transform.position;
            set
            {
                target = value;
                hasTarget = true;
            }
        }

        //每帧以speed走向目的地，不越过它
        private void Update()
        {
            Vector3 from = transform.position;
            Vector3 to = destination;
            float dx = to.x - from.x;
            float dy = to.y - from.y;
            float dz = to.z - from.z;
            float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
            float step = speed * Engine.deltaTime;
            if (distance <= step)
            {
                transform.position = to;
                return;
            }
            transform.position = new Vector3(from.x + dx / distance * step, from.y + dy / distance * step,
                from.z + dz / distance * step);
        }
    }
}
