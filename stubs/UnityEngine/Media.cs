// A stand-in for the Unity engine: animation (clips added by the scene, states whose time runs while
// they play), audio (sources record what they played), cameras, renderers, textures and particle
// emitters. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length = 1;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float time, speed = 1, weight = 1;
        public int layer;
        public WrapMode wrapMode;
        public bool enabled;
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;

        /// <summary>The state of a clip, or null when the animation lacks it.</summary>
        public AnimationState this[string name]
        {
            get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode };
        }

        public void AddClip(AnimationClip clip) { AddClip(clip, clip.name); }

        public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }

        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                EngineHost.Write("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState o in states.Values)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer))
                    Stop(o);
            s.enabled = true;
            return true;
        }

        /// <summary>
        /// Switches at once with no fade and ignores fadeLength, while Unity fades the new state in
        /// and the others out over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

        /// <summary>
        /// The weight is set at once and fadeLength is ignored, while Unity moves the weight toward
        /// targetWeight over fadeLength seconds.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState s = this[animation];
            if (s == null)
                return;
            s.weight = targetWeight;
            s.enabled = true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states.Values)
                Stop(s);
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
                Stop(s);
        }

        static void Stop(AnimationState s)
        {
            s.enabled = false;
            s.time = 0;
        }

        /// <summary>Once clips stop at their end; Loop and ClampForever keep counting.</summary>
        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Values.Where(s => s.enabled).ToList())
            {
                s.time += dt * s.speed;
                WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                bool once = mode == WrapMode.Default || mode == WrapMode.Once;
                if (once && (s.time >= s.length || s.time <= 0))
                    Stop(s);
            }
        }

        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            Animation a = (Animation)clone;
            a.wrapMode = wrapMode;
            foreach (AnimationState s in states.Values)
                a.states[s.name] = new AnimationState { name = s.name, clip = s.clip, wrapMode = s.wrapMode, layer = s.layer, speed = s.speed };
        }
    }



    public class AudioClip : Object { }

    /// <summary>Records what it played.</summary>
    public class AudioSource : Behaviour
    {
        public static readonly List<AudioClip> playedAtPoint = new List<AudioClip>();
        public readonly List<AudioClip> played = new List<AudioClip>();
        public AudioClip clip;
        public float volume = 1;

        public void Play()
        {
            if (clip == null)
                return;
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
                played.Add(clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip != null)
                playedAtPoint.Add(clip);
        }

        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            AudioSource a = (AudioSource)clone;
            a.volume = volume;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;
        Matrix4x4? projection;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return EngineHost.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>
        /// Always the screen's width over its height, and it cannot be set here, while in Unity
        /// aspect can also be assigned.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Matrix4x4 projectionMatrix
        {
            get { return projection.HasValue ? projection.Value.Copy() : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane); }
            set { projection = value.Copy(); }
        }

        /// <summary>World to camera space, where the camera looks down -z.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 m = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
                for (int c = 0; c < 4; c++)
                    m[2, c] = -m[2, c];
                return m;
            }
        }

        /// <summary>A ray from the camera through a screen point (pixels, y up).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray starts at the camera's position and always uses the perspective field of
            // view, ignoring orthographicSize and any projectionMatrix that was set, while Unity
            // starts the ray on the near clip plane.
            float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float x = (2 * position.x / Screen.width - 1) * t * aspect, y = (2 * position.y / Screen.height - 1) * t;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Texture : Object
    {
        public int width = 64, height = 64;
        public float mipMapBias;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Material : Object
    {
        public Texture mainTexture = new Texture2D();
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>
        /// Only enabled is copied, while Unity's Instantiate also carries the renderer's materials
        /// over to the clone.
        /// </summary>
        internal override void CopyTo(Component clone) { ((Renderer)clone).enabled = enabled; }
    }

    public class MeshRenderer : Renderer { }

    public class Sprite : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite = new Sprite();
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
    }

    public class ParticleEmitter : Component
    {
        public float maxSize = 1;
        public Vector3 worldVelocity;
        public bool emit = true;
    }
}
