// Stand-in for the Unity engine, written for this project: animation, sound, renderers, movies,
// sprites and canvases, as state only; nothing is drawn or heard. A clip plays once: its time runs
// at its speed each frame and it stops at either end, its time back at 0; a clip whose wrapMode is
// Loop wraps round instead. Play starts from the time that the clip's state stands at.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        /// <summary>Seconds; set by the host.</summary>
        public float length { get; set; }

        /// <summary>Set by the host; Loop for a clip that repeats.</summary>
        public WrapMode wrapMode { get; set; }
    }

    public enum WrapMode
    {
        Default,
        Loop
    }

    public sealed class AnimationState
    {
        internal readonly AnimationClip clip;
        internal bool playing;

        internal AnimationState(AnimationClip clip) { this.clip = clip; }

        public float time { get; set; }
        public float speed { get; set; } = 1;
        public float length { get { return clip.length; } }
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The default clip; the host adds it with AddClip too.</summary>
        public AnimationClip clip { get; set; }

        public AnimationState this[string name]
        {
            get { AnimationState state; return states.TryGetValue(name, out state) ? state : null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState(clip);
        }

        /// <summary>Plays the named clip alone.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("Animation on " + name + " has no clip " + animation + " to play");
                return false;
            }
            foreach (AnimationState other in states.Values)
                other.playing = false;
            state.playing = true;
            return true;
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.playing;
        }

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.Values.Where(s => s.playing))
            {
                state.time += state.speed * deltaTime;
                if (state.clip.wrapMode == WrapMode.Loop)
                    state.time = (state.time % state.length + state.length) % state.length;
                else if (state.time >= state.length || state.time <= 0)
                {
                    state.playing = false;
                    state.time = 0;
                }
            }
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
    }

    public class Texture : Object
    {
    }

    public sealed class MovieTexture : Texture
    {
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public sealed class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Canvas : Behaviour
    {
    }
}
