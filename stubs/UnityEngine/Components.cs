// Stand-in for the Unity engine's camera, sound, animation, particle, trail and text asset components:
// each keeps the state the scripts set, so that a run can be read; nothing is drawn or heard.
namespace UnityEngine
{
    /// <summary>An orthographic camera looking along z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(l.x / (2 * orthographicSize * aspect) + 0.5f, l.y / (2 * orthographicSize) + 0.5f, l.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 l = new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
            return transform.position + transform.rotation * l;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;
        /// <summary>Stays true after Play: the clips here have no length.</summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    /// <summary>There are no clips here to play.</summary>
    public class Animation : Behaviour
    {
        public void Play() { }
        public void Rewind() { }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string lastPlayed { get; private set; }
        public void Play(string stateName, int layer) { lastPlayed = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { lastPlayed = stateName; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class TrailRenderer : Behaviour
    {
        public float time;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
}
