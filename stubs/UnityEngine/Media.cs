// Stands in for Unity's animation, audio, rendering and web classes as plain state that the
// game's scripts set and read back; nothing is drawn or heard, and no network is touched.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        internal string state = "";
        internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public RuntimeAnimatorController runtimeAnimatorController;

        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// The state switches at once and the duration is ignored, unlike Unity, which blends into
        /// the new state over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
        public void SetInteger(string name, int value) => integers[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name) => name == state;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false when a clip that
        /// does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class ParticleSystem : Component
    {
        internal bool playing;

        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Vector2> vectors = new Dictionary<string, Vector2>();

        public void SetVector(string name, Vector2 value) => vectors[name] = value;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Font : Object
    {
        public void RequestCharactersInTexture(string characters)
        {
        }
    }

    // There is no score server here: a request ends at once with an error.
    public class WWW
    {
        public readonly string error;

        public WWW(string url)
        {
            error = "no score server for " + url;
        }

        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Font font = new Font();
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
