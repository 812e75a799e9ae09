// A plain stand-in for the Unity engine: colliders, the character controller, rigidbodies and the
// ignored collision pairs. The ground is the plane y = 0.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        // A move that would end below the ground stops on it and grounds the character; any other
        // move leaves the ground.
        public void Move(Vector3 motion)
        {
            var position = transform.position + motion;
            isGrounded = position.y < 0;
            if (isGrounded) position.y = 0;
            transform.position = position;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) ignored.Add((collider1, collider2));
            else
            {
                ignored.Remove((collider1, collider2));
                ignored.Remove((collider2, collider1));
            }
        }

        public static bool GetIgnoreCollision(Collider collider1, Collider collider2) =>
            ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));

        internal static void Reset() => ignored.Clear();

        // A body that uses gravity and is not kinematic falls until it lands on the ground.
        internal static void Simulate(float deltaTime)
        {
            foreach (var body in Engine.Live<Rigidbody>())
            {
                if (!body.useGravity || body.isKinematic) continue;
                body.velocity += new Vector3(0, -9.81f, 0) * deltaTime;
                var position = body.transform.position + body.velocity * deltaTime;
                if (position.y < 0)
                {
                    position.y = 0;
                    body.velocity = Vector3.zero;
                }
                body.transform.position = position;
            }
        }
    }
}
