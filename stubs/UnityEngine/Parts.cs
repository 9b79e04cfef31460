// Stand-in for the Unity engine: the plain parts (sound, animation, rendering, text, particles,
// physics bodies, colliders, cameras). They hold their state; nothing is drawn or heard.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even with no clip or past its length; Unity clears it
        /// when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// Any name counts as playing and true always comes back; Unity returns false for a clip
        /// the component lacks.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public int renderQueue = 2000;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public Vector3 rndVelocity;
    }

    public enum CollisionDetectionMode { Discrete, Continuous }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    /// <summary>No gravity and no collisions: the host moves it by its velocity every frame.</summary>
    public class Rigidbody : Component
    {
        public const float step = 0.02f;

        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public CollisionDetectionMode collisionDetectionMode;

        /// <summary>A force acting over one physics step.</summary>
        public void AddForce(Vector3 force) { velocity += force / mass * step; }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;
    }

    public class Collider : Component
    {
        public PhysicMaterial material = new PhysicMaterial();
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider { }

    /// <summary>A perspective camera of 60 degrees over the whole screen.</summary>
    public class Camera : Behaviour
    {
        static readonly float tanHalf = (float)Math.Tan(Math.PI / 6);

        public static Camera main
        {
            get
            {
                // Skips only null and destroyed cameras, so a disabled one can be returned; Unity
                // takes the first enabled one.
                return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
            }
        }

        static float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var local = new Vector3((v.x - 0.5f) * 2 * tanHalf * v.z * aspect, (v.y - 0.5f) * 2 * tanHalf * v.z, v.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((local.x / (local.z * tanHalf * aspect) * 0.5f + 0.5f) * Screen.width,
                               (local.y / (local.z * tanHalf) * 0.5f + 0.5f) * Screen.height, local.z);
        }
    }
}
