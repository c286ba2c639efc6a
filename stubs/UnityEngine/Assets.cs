// Stand-in for the engine's assets, sound and animation (UnityEngine), not the engine: nothing is
// drawn, played or animated; a sound writes its clip's name to the log.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Engine.Log("sound " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Component
    {
        public void SetBool(string name, bool value)
        {
        }
    }

    // A straight curve from (0, 0) to (1, 1).
    public class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return time;
        }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }
    }
}
