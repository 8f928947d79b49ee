// Stand-in for the Unity engine (not Unity's code): the built-in components and assets. Nothing is drawn,
// played or simulated beyond the plain rules written here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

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
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 f) { force += f; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force) force += f;
            else if (mode == ForceMode.Acceleration) force += f * mass;
            else if (mode == ForceMode.Impulse) velocity += f / mass;
            else velocity += f;
        }
        public void AddTorque(Vector3 t) { torque += t; }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }
        public void AddRelativeTorque(Vector3 t) { torque += transform.rotation * t; }
        public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity; }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { velocity = angularVelocity = Vector3.zero; }
        public void WakeUp() { }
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
        public bool isTrigger, enabled = true;
        public PhysicMaterial material, sharedMaterial;
        public Rigidbody attachedRigidbody { get { return rigidbody; } }
    }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2; public int direction = 1; }
    public class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public Vector3 relativeVelocity { get { return Vector3.zero; } }
    }

    public class Joint : Component { public Rigidbody connectedBody; public Vector3 anchor, axis = Vector3.right; public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity; }
    public class CharacterJoint : Joint { }
    public class HingeJoint : Joint { }
    public class FixedJoint : Joint { }

    // viewport (0..1) <-> world: world = (vx × 10, vy × 10, vz)
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5, depth, nearClipPlane = 0.3f, farClipPlane = 1000;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor;
        public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return new Vector3(p.x * 10, p.y * 10, p.z); }
        public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(p.x / 10, p.y / 10, p.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
    }

    public class Light : Behaviour { public float intensity = 1, range = 10; public Color color = Color.white; }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
        public void SetColor(string propertyName, Color c) { color = c; }
        public Color GetColor(string propertyName) { return color; }
        public void SetTexture(string propertyName, Texture t) { mainTexture = t; }
        public Texture GetTexture(string propertyName) { return mainTexture; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
    }
    public class MeshFilter : Component { public Mesh sharedMesh; public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } } }

    // material: the renderer's own copy of sharedMaterial, made on first use (as Unity does)
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized] bool instanced;
        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; }
        }
        public Material material
        {
            get
            {
                if (!instanced) { instanced = true; sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial); }
                return sharedMaterial;
            }
            set { instanced = true; sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { if (!instanced) { instanced = true; sharedMaterials = Array.ConvertAll(sharedMaterials, m => m == null ? null : new Material(m)); } return sharedMaterials; }
            set { instanced = true; sharedMaterials = value; }
        }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    // screen rect = transform.position (viewport 0..1) × screen size + pixelInset
    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() { Vector3 p = transform.position; return new Rect(p.x * Screen.width, p.y * Screen.height, 0, 0); }
        public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
    }
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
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
        public Color color = Color.white;
        public int fontSize;
        public Vector2 pixelOffset;
    }
    public class GUILayer : Behaviour { }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class AnimationClip : Object { public float length = Animation.clipLength; public WrapMode wrapMode; }
    public class AnimationState
    {
        public string name;
        public float speed = 1, time, weight = 1;
        public bool enabled;
        public WrapMode wrapMode;
        public float length { get { return Animation.clipLength; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }

    // every clip name plays; a clip lasts clipLength seconds of game time (frozen while timeScale is 0)
    public class Animation : Behaviour, IEnumerable
    {
        public const float clipLength = 0.5f;
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        [NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
                return s;
            }
        }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.enabled; }
        public bool Play() { return Play(clip != null ? clip.name : "default"); }
        // a clip already playing goes on without rewinding, as in Unity
        public bool Play(string name)
        {
            foreach (AnimationState s in states.Values) if (s.name != name) s.enabled = false;
            AnimationState st = this[name];
            if (!st.enabled) { st.enabled = true; st.time = 0; }
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0; }
        public void Rewind(string name) { this[name].time = 0; }
        public void Sample() { }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
        internal void advance(float dt)
        {
            foreach (AnimationState s in new List<AnimationState>(states.Values))
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if ((s.time >= s.length || s.time < 0) && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever)
                { s.enabled = false; s.time = 0; }
            }
        }
    }

    // particles are not simulated: Play/Stop only switch isPlaying
    public class ParticleSystem : Component
    {
        [NonSerialized] bool playing;
        public float emissionRate = 10, startSpeed = 5, startSize = 1, startLifetime = 5, duration = 5, playbackSpeed = 1;
        public Color startColor = Color.white;
        public bool enableEmission = true, loop = true, playOnAwake = true;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public int particleCount { get { return 0; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in systems(withChildren)) p.playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in systems(withChildren)) p.playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }
        ParticleSystem[] systems(bool withChildren) { return withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
    }
    public class ParticleEmitter : Component
    {
        public bool emit = true, enabled = true, useWorldSpace;
        public float minEmission = 10, maxEmission = 10, minSize = 0.1f, maxSize = 0.1f, minEnergy = 3, maxEnergy = 3;
        public Vector3 worldVelocity, localVelocity, rndVelocity;
        public int particleCount { get { return 0; } }
        public void ClearParticles() { }
        public void Emit() { }
        public void Emit(int count) { }
    }
    public class ParticleAnimator : Component { public bool autodestruct; }
    public class ParticleRenderer : Renderer { }

    public class AudioClip : Object
    {
        public float length = 1;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        { return new AudioClip { name = name, length = (float)lengthSamples / frequency }; }
    }
    // a non-looping clip plays for its length in real time
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public float volume = 1, pitch = 1;
        [NonSerialized] float startedAt = -1;
        public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); } }
        public void Play() { startedAt = Time.realtimeSinceStartup; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { startedAt = -1; }
        public void Pause() { startedAt = -1; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1;
        public static bool pause;
    }
}
