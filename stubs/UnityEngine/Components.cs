// Stand-in for Unity's built-in components that the scripts use: a camera with a plain orthographic
// view, rigidbodies that move by their velocity (no physics solver), colliders, renderers and an
// audio source that prints the clip it would play.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float orthographicSize = 5f;

        // The active camera tagged MainCamera.
        public static Camera main { get { return PlayerLoop.Components().OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
        public float pixelWidth { get { return Screen.width; } }
        public float pixelHeight { get { return Screen.height; } }
        Vector3 view { get { return new Vector3(2f * orthographicSize * pixelWidth / pixelHeight, 2f * orthographicSize, 1f); } }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            return transform.position + transform.rotation * new Vector3((p.x - 0.5f) * view.x, (p.y - 0.5f) * view.y, p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(local.x / view.x + 0.5f, local.y / view.y + 0.5f, local.z);
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
                force *= Time.fixedDeltaTime;
            velocity += mode == ForceMode.Force || mode == ForceMode.Impulse ? force / mass : force;
        }

        public void AddTorque(Vector3 torque)
        {
            // Divides by mass; Unity divides torque by the body's inertia tensor instead.
            angularVelocity += torque * (Time.fixedDeltaTime / mass);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public Collider collider;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;   // of the blank placeholder mesh
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class MeshRenderer : Renderer { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute)
                Debug.Log("sound: " + clip.name);
        }
    }
}
