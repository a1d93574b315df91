// Stand-in for the Unity engine's built-in components (AudioSource, AudioClip, Animator, CanvasGroup,
// ParticleSystem, Rigidbody, Collider, Renderer, Material, TextMesh). Not the engine: no sound,
// rendering or physics, only the state the game reads and writes.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder clip: the game's art and sounds are not part of this project.</summary>
    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool mute;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>No sound is played here.</summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool v) && v;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
        public float startSpeed = 5f;
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
    }

    public class Collider : Component
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
