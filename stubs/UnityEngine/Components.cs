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
        public int playCount;
        public void Play() { playing = true; endsAt = Time.time + (clip != null ? clip.length : 0f); playCount++; }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { playCount++; }
        public void PlayOneShot(AudioClip c, float volumeScale) { playCount++; }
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
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
        public void SetColor(string property, Color c) { color = c; }
        public void SetFloat(string property, float value) { }
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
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

    /// <summary>No controller asset: it holds the parameters set and the state played, to be read back.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string currentState;
        public float speed = 1f;
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void Play(string stateName) { currentState = stateName; }
        public void Play(string stateName, int layer) { currentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer) { currentState = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = currentState }; }
    }

    public class RuntimeAnimatorController : Object { }
}
