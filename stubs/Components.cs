// Stand-ins for Unity's built-in components and assets: sound, animator, light, rigid body, collider,
// renderer, placeholders for clips, sprites and materials, and WaitForSeconds. Nothing is rendered or heard:
// sounds and animator states are only recorded.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Material : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        internal AudioClip last;
        internal int plays;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            last = clip;
            plays++;
        }

        public void Stop() { }
    }

    public class Animator : Behaviour
    {
        internal string state;

        public void Play(string stateName) => state = stateName;

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public enum LightShadows { None, Hard }

    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    /// <summary>Mass 1 and no gravity: each fixed step moves the body by its velocity.</summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;

        internal void Step() => transform.position = transform.position + velocity * Time.deltaTime;
    }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
