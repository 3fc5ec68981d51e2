// Stand-in for Unity's built-in components: cameras, audio, lights, rendering, physics, wheels,
// character controller, animator, particles. Plain: each holds what the scripts set and reads it
// back; physics gives what the host or a test reports. Written from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float depth;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
        public float[] layerCullDistances = new float[32];
        public Rect rect = new Rect(0, 0, 1, 1);
        /// <summary>
        /// Unity's Camera.main gives null when no enabled camera is tagged MainCamera. This stub
        /// then falls back to the first enabled camera on an active object.
        /// </summary>
        public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera") ?? allCameras.FirstOrDefault(); } }
        public static Camera[] allCameras { get { return GameObject.allObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray(); } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float time;
        bool playing;
        float endsAt;

        /// <summary>Playing until the clip's length has passed, or until stopped when it loops.</summary>
        public bool isPlaying { get { return playing && (loop || Time.time < endsAt); } }

        /// <summary>Each play, in order: the source and the clip it played (the host prints and clears these).</summary>
        public static readonly List<KeyValuePair<AudioSource, AudioClip>> played = new List<KeyValuePair<AudioSource, AudioClip>>();

        /// <summary>
        /// The end time ignores pitch and the source's time. In Unity a pitch of 2 ends a clip in
        /// half its length, and Play after Pause resumes rather than starting over.
        /// </summary>
        public void Play() { playing = true; endsAt = Time.time + (clip != null ? clip.length : 0f); played.Add(new KeyValuePair<AudioSource, AudioClip>(this, clip)); }
        /// <summary>
        /// The delay is ignored here. Unity starts the clip after that many samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { played.Add(new KeyValuePair<AudioSource, AudioClip>(this, c)); }
        public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public enum LightShadows { None, Hard, Soft }
    public enum LightType { Spot, Directional, Point }

    public class Light : Behaviour
    {
        public float range = 10f;
        public Color color = Color.white;
        public LightShadows shadows;
        public LightType type = LightType.Point;
    }

    public class Texture : Object
    {
        public int width = 1;
        public int height = 1;
        public TextureWrapMode wrapMode;
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Material() { }
        /// <summary>
        /// Only color, main texture and name are copied. Unity's copy takes every property, the
        /// texture offset included.
        /// </summary>
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
        /// <summary>
        /// The property name is ignored, so any property sets color. In Unity only the main color
        /// property maps to Material.color.
        /// </summary>
        public void SetColor(string property, Color c) { color = c; }
        public void SetFloat(string property, float value) { }
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>
        /// material and sharedMaterial are one object here. In Unity, reading material gives the
        /// renderer its own copy, so a change to it does not reach other renderers.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
        /// <summary>
        /// A plain field that stays true unless set. Unity's isVisible is read-only and comes from
        /// whether any camera renders the object.
        /// </summary>
        public bool isVisible = true;
    }

    public struct Bounds
    {
        public Vector3 center, size;
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public void Clear() { }
    }

    public class LineRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool loop;
        public bool playOnAwake = true;
        public bool enableEmission = true;
        public int emitted;
        public EmissionModule emission { get { return new EmissionModule { owner = this }; } }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }

        public struct EmissionModule
        {
            internal ParticleSystem owner;
            public bool enabled { get { return owner.enableEmission; } set { owner.enableEmission = value; } }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.white;
        public Rect pixelInset;
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
        public static void ForceUpdateCanvases() { }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Projector : Behaviour { }
    public class Skybox : Behaviour { public Material material; }
    public class LensFlare : Behaviour { public float brightness; }
    public class FlareLayer : Behaviour { }
    public class GUILayer : Behaviour { }

    public class AnimationClip : Object { public float length; }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying;
        public string playing;
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string animation) { playing = animation; isPlaying = true; return true; }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { isPlaying = false; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime;
        public float length;
        public bool IsName(string name) { return state == name || (state != null && state.EndsWith("." + name)); }
        public int fullPathHash { get { return state == null ? 0 : Animator.StringToHash(state); } }
    }

    /// <summary>
    /// Plays its controller each frame after Update: a bool parameter that is set leads from the states
    /// its transition names to another, a clip that does not loop goes on to its next state when it ends,
    /// the state's root motion moves the object forward (through its CharacterController where it has
    /// one), and the clip's events are sent to the object by name as their times pass.
    /// </summary>
    public class Animator : Behaviour
    {
        internal static readonly List<Animator> all = new List<Animator>();
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion = true;
        public string currentState;
        public float normalizedTime;
        public float speed = 1f;

        internal override void attach(GameObject go)
        {
            base.attach(go);
            // a copy of a prefab gets parameters of its own
            parameters = new Dictionary<string, object>(parameters);
            all.Add(this);
        }

        /// <summary>
        /// Not Unity's hash, so its values match only hashes made by this method. For example, "ab"
        /// gives (17 × 31 + 97) × 31 + 98 = 19442.
        /// </summary>
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        /// <summary>
        /// A trigger is stored as a bool that stays true. Unity resets a trigger once a transition
        /// uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void Play(string stateName) { Play(stateName, 0, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; this.normalizedTime = normalizedTime; }
        /// <summary>
        /// The duration is ignored and the state switches at once, with none of Unity's blending.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            var s = runtimeAnimatorController == null ? null : runtimeAnimatorController.state(currentState);
            return new AnimatorStateInfo { state = currentState, normalizedTime = normalizedTime, length = s == null ? 0f : s.length };
        }

        /// <summary>Plays every active animator's controller for one frame.</summary>
        internal static void updateAll(float dt)
        {
            foreach (var a in all.ToArray())
            {
                if (a.destroyed) { all.Remove(a); continue; }
                if (a.enabled && a.gameObject.activeInHierarchy && a.runtimeAnimatorController != null) a.step(dt);
            }
        }

        void step(float dt)
        {
            var c = runtimeAnimatorController;
            var s = c.state(currentState);
            var t = c.transitions.FirstOrDefault(x => (x.from == null || x.from.Contains(currentState)) && x.to != currentState && GetBool(x.parameter));
            if (t != null) { Play(t.to); s = c.state(t.to); }
            if (s == null) return;
            float before = normalizedTime;
            normalizedTime += dt * speed / s.length;
            foreach (var e in s.events)
                for (float k = Mathf.Floor(before); k <= normalizedTime && (s.loop || k < 1f); k++)
                    if (e.Key + k > before && e.Key + k <= normalizedTime) gameObject.SendMessage(e.Value, SendMessageOptions.DontRequireReceiver);
            if (applyRootMotion && s.speed != 0f)
            {
                var motion = transform.forward * (s.speed * dt * speed);
                var controller = GetComponent<CharacterController>();
                if (controller != null) controller.Move(motion); else transform.position += motion;
            }
            if (!s.loop && normalizedTime >= 1f && s.next != null) Play(s.next);
        }
    }

    /// <summary>An animator controller in plain figures: its states and the transitions between them.</summary>
    public class RuntimeAnimatorController : Object
    {
        public class State
        {
            public string name;
            /// <summary>The clip's length in seconds, and the forward speed its root motion gives.</summary>
            public float length = 1f, speed;
            public bool loop = true;
            /// <summary>Where a clip that does not loop goes when it ends.</summary>
            public string next;
            /// <summary>The clip's events: the normalized time and the method called.</summary>
            public KeyValuePair<float, string>[] events = new KeyValuePair<float, string>[0];
        }

        /// <summary>The bool parameter that leads from the named states (null: from any) to another.</summary>
        public class Transition { public string[] from; public string parameter; public string to; }

        public readonly List<State> states = new List<State>();
        public readonly List<Transition> transitions = new List<Transition>();
        public State state(string name) { return states.FirstOrDefault(s => s.name == name); }
    }
}
