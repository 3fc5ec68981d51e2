// Stand-in for Unity's physics: plain components that hold what the scripts set. Velocities,
// wheel ground hits and collisions are values the host or a test reports, as the physics would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Components only store what the scripts set; nothing is simulated. CharacterController moves
    /// its own transform. It treats the highest enabled, non-trigger BoxCollider under it as
    /// ground, then sends OnControllerColliderHit to its MonoBehaviours.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;
        public Vector3 lastForce;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        /// <summary>
        /// Both overloads only record the force, and the second ignores its mode. Unity applies the
        /// force, but here velocity never changes because of it.
        /// </summary>
        public void AddForce(Vector3 force) { lastForce = force; }
        public void AddForce(Vector3 force, ForceMode mode) { lastForce = force; }
        public void Sleep() { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public PhysicMaterial material;
    }

    public class PhysicMaterial : Object { public float dynamicFriction, staticFriction; }

    public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }
    public class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; }
    public class CapsuleCollider : Collider { public float radius = 0.5f; public float height = 2f; public Vector3 center; }
    public class MeshCollider : Collider { public bool convex; }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float force;
        public float forwardSlip;
        public float sidewaysSlip;
        public Collider collider;
    }

    /// <summary>A wheel: torques and angles as the scripts set them; the ground hit as reported.</summary>
    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public float radius = 0.4f;
        public float mass = 20f;
        public Vector3 center;
        public WheelFrictionCurve sidewaysFriction;
        public bool isGrounded { get { return groundHit.HasValue; } }

        /// <summary>What the wheel stands on, as the host or a test reports it; null when in the air.</summary>
        public WheelHit? groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit ?? default(WheelHit);
            return groundHit.HasValue;
        }

        /// <summary>
        /// Unity's pose includes suspension travel and wheel spin; this one gives the transform's
        /// pose.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public struct JointSpring { public float spring, damper, targetPosition; }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;
        public Vector3 center;
        public Vector3 velocity { get; private set; }
        public bool isGrounded = true;

        /// <summary>Moves by speed (units a second) over this frame; gravity is the ground's concern.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            // Unity adds gravity here and stops both moves at colliders. This one drops the
            // vertical part and, like Move, passes through walls.
            velocity = new Vector3(speed.x, 0, speed.z);
            transform.position += velocity * Time.deltaTime;
            hitGround();
            return isGrounded;
        }

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            return hitGround() ? CollisionFlags.Below : CollisionFlags.None;
        }

        /// <summary>The ground under the controller hears of the move, and the controller's scripts get OnControllerColliderHit.</summary>
        bool hitGround()
        {
            var ground = Physics.groundUnder(transform.position);
            if (ground == null) return false;
            var hit = new ControllerColliderHit { collider = ground, controller = this, point = new Vector3(transform.position.x, Physics.top(ground), transform.position.z), normal = Vector3.up };
            foreach (var mb in GetComponents<MonoBehaviour>()) Messages.send(mb, "OnControllerColliderHit", hit);
            return true;
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public CharacterController controller;
        public Vector3 point;
        public Vector3 normal;
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>The colliders whose objects lie inside the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Tests each object's position, not the collider volumes that Unity tests. The
            // layer-mask overload ignores its mask.
            return GameObject.allObjects().Where(g => g.activeInHierarchy && (g.transform.position - position).magnitude <= radius)
                .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return OverlapSphere(position, radius); }

        internal static float top(BoxCollider box) { return box.transform.position.y + box.center.y + box.size.y / 2f; }

        /// <summary>The highest solid box whose top lies at or below the point and whose extent holds it.</summary>
        internal static BoxCollider groundUnder(Vector3 point)
        {
            return GameObject.allObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>())
                .Where(b => b.enabled && !b.isTrigger && top(b) <= point.y + 0.01f
                    && Mathf.Abs(point.x - b.transform.position.x - b.center.x) <= b.size.x / 2f && Mathf.Abs(point.z - b.transform.position.z - b.center.z) <= b.size.z / 2f)
                .OrderByDescending(top).FirstOrDefault();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // Always misses here, unlike Unity, which casts against the scene's colliders.
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }
    }
}
