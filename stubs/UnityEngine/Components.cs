// Stand-in for the Unity components and services that src/ uses: renderers, sprites, audio, particles,
// animators, colliders, rigidbodies, the camera, pointer input, resources and the application. None of
// them draws, plays or simulates anything: each keeps the state the scripts set, so the host can see it.
using System;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        // A 1×1 unit sprite centred on the object, times its scale.
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
        public void Rebind() { state = null; }
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public static Camera main => Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>())?.GetComponent<Camera>();
        // One screen unit is one world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Resources
    {
        // The art is not in the repo: each load gives a blank placeholder named after its path.
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public static class Application
    {
        public static string openedURL;
        public static int loadedLevel;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }
}
