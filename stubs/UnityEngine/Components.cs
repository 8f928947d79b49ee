// Stand-in for the Unity engine (not Unity's code): the built-in components and assets. Nothing is drawn,
// played or simulated beyond the plain rules written here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0 }

    // No gravity and no collisions. Forces and torques change velocity by force / mass × step at the next fixed
    // step; each fixed step then moves the transform by velocity × step and turns it by angularVelocity × step.
    // angularVelocity is in radians per second, as in Unity.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic, useGravity = true;
        public RigidbodyConstraints constraints;
        [NonSerialized] Vector3 force, torque;
        public Vector3 position { get { return transform.position; } }
        public Quaternion rotation { get { return transform.rotation; } }
        public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }
        public void AddTorque(float x, float y, float z) { torque += new Vector3(x, y, z); }
        public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity; }
        internal void step(float dt)
        {
            if (isKinematic) { force = torque = Vector3.zero; return; }
            velocity += force / mass * dt;
            angularVelocity += torque / mass * dt;
            force = torque = Vector3.zero;
            transform.position += velocity * dt;
            if (angularVelocity != Vector3.zero) transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * transform.rotation;
        }
    }

    public class PhysicMaterial : Object { }
    public class Collider : Component
    {
        public bool isTrigger;
        public PhysicMaterial material;
    }
    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
    }

    public class CharacterJoint : Component { }

    // viewport (0..1) <-> world: world = (vx × 10, vy × 10, vz)
    public class Camera : Behaviour
    {
        public Vector3 ViewportToWorldPoint(Vector3 p) { return new Vector3(p.x * 10, p.y * 10, p.z); }
        public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(p.x / 10, p.y / 10, p.z); }
    }

    public class Texture : Object { }
    public class Shader : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
        public Material(Shader shader) { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
    }
    public class MeshFilter : Component { public Mesh sharedMesh; public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } } }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }
    public class MeshRenderer : Renderer { }

    // screen rect = transform.position (viewport 0..1) × screen size + pixelInset
    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() { Vector3 p = transform.position; return new Rect(p.x * Screen.width, p.y * Screen.height, 0, 0); }
    }
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }
    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material = new Material((Shader)null);   // Unity always gives a GUIText its font material
    }

    public class AnimationState
    {
        public string name;
        public float time;
        public bool enabled;
        public float length { get { return Animation.clipLength; } }
    }

    // every clip name plays; a clip lasts clipLength seconds of game time (frozen while timeScale is 0).
    // The clips have no curves: each frame a playing clip, and Sample() each enabled one, is handed to
    // the host's clipData, which poses the object for that clip at that time (its end at length).
    public class Animation : Behaviour
    {
        public const float clipLength = 0.5f;
        public static Action<Animation, AnimationState> clipData;   // host sets it
        [NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.enabled; }
        // a clip already playing goes on without rewinding, as in Unity
        public bool Play(string name)
        {
            foreach (AnimationState s in states.Values) if (s.name != name) s.enabled = false;
            AnimationState st = this[name];
            if (!st.enabled) { st.enabled = true; st.time = 0; }
            return true;
        }
        public void Sample() { foreach (AnimationState s in new List<AnimationState>(states.Values)) if (s.enabled) pose(s); }
        void pose(AnimationState s) { if (clipData != null) clipData(this, s); }
        internal void advance(float dt)
        {
            foreach (AnimationState s in new List<AnimationState>(states.Values))
            {
                if (!s.enabled) continue;
                s.time = Math.Min(s.time + dt, s.length);
                pose(s);
                if (s.time >= s.length) { s.enabled = false; s.time = 0; }
            }
        }
    }

    // particles are not simulated: Play/Stop only switch isPlaying
    public class ParticleSystem : Component
    {
        [NonSerialized] bool playing;
        public float emissionRate = 10, startSpeed = 5, startSize = 1;
        public bool isPlaying { get { return playing; } }
        // with the children's systems, as in Unity
        public void Play() { foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
        public void Stop() { foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
    }
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minEmission = 10, maxEmission = 10;
        public Vector3 worldVelocity;
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }
    // a non-looping clip plays for its length in real time
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [NonSerialized] float startedAt = -1;
        public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); } }
        public void Play() { startedAt = Time.realtimeSinceStartup; }
        public void Stop() { startedAt = -1; }
        public void Pause() { startedAt = -1; }
    }
}
