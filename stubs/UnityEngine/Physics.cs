// Stand-in for Unity's physics components: they hold their values; there is no physics world.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += Change(torque, mode); }
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddTorque(new Vector3(x, y, z), mode); }

        /// <summary>The change of velocity the force gives over one step (mass stands in for inertia too).</summary>
        Vector3 Change(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) f *= Time.deltaTime;
            return mode == ForceMode.Force || mode == ForceMode.Impulse ? f / mass : f;
        }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>There is no world to hit: always false.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }
}
