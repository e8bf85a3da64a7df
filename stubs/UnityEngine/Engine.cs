// Stand-in for the Unity engine, not Unity: time, art, camera, sound, application and scenes.
// Nothing is drawn or heard; sound and links print a line instead.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        const float frame = 1f / 60f;

        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get { return frame; } }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get { return frameCount * frame; } }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = frame * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = 0;
            time = 0;
            frameCount = 0;
        }
    }

    public class Sprite : Object
    {
        /// <summary>Blank placeholder art with a name.</summary>
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Player.Out.WriteLine("sound " + name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>A writable folder: NINJA_DATA_PATH when set, else the user's data folder; tests set their own.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("NINJA_DATA_PATH")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ninja-fight");
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        public static void OpenURL(string url) { Player.Out.WriteLine("open " + url); }
    }

    public struct Bounds
    {
        public Vector3 min, max;

        public Bounds(Vector3 center, Vector3 size)
        {
            min = center - size / 2;
            max = center + size / 2;
        }

        public Vector3 center { get { return (min + max) / 2; } }
        public Vector3 size { get { return max - min; } }
        public Vector3 extents { get { return size / 2; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects go and the named scene is built.</summary>
        public static void LoadScene(string sceneName) { World.sceneToLoad = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = World.activeScene }; }

        /// <summary>Stand-in only: registers the code that builds a scene, as a scene file would.</summary>
        public static void AddScene(string sceneName, Action build) { World.scenes[sceneName] = build; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
