// Plain stand-in for the Unity engine, not the engine itself: its value types and its static
// services (time, keys, chance, the application and scene loading).
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2Int
    {
        public int x;
        public int y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Holds the angles it was given; the stand-in turns nothing.
    /// </summary>
    public struct Quaternion
    {
        internal Vector3 euler;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        F1 = 282
    }

    public static class Time
    {
        /// <summary>
        /// The length of this frame times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.teclas.Contains(key);
        }
    }

    public static class Random
    {
        static System.Random generador = new System.Random();

        public static void InitState(int seed)
        {
            generador = new System.Random(seed);
        }

        /// <summary>
        /// maxExclusive is never drawn.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive > minInclusive ? generador.Next(minInclusive, maxExclusive) : minInclusive;
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generador.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder in PERSISTENT_DATA_PATH, or else unity3d in the user's local data folder.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string carpeta = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d");
                Directory.CreateDirectory(carpeta);
                return carpeta;
            }
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame the scene's objects go and the host builds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.escenaPorCargar = sceneName;
        }
    }
}
