// Stand-in for the Unity engine, which is not rebuilt here: the small engine types the game's
// scripts call (time, prefs, audio, animation, navigation, application, resources).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        // Scaled time since the start, which WaitForSeconds counts.
        internal static double time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Keeps ints and floats by key in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static float GetFloat(string key, float defaultValue) => floats.TryGetValue(key, out float value) ? value : defaultValue;

        public static void SetFloat(string key, float value) => floats[key] = value;

        public static void DeleteAll()
        {
            ints.Clear();
            floats.Clear();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Animator : Component
    {
        /// <summary>The state last played.</summary>
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    /// <summary>Moves its object straight toward the destination at speed units a second.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (destination is not Vector3 to)
                return;
            Vector3 from = transform.position;
            float left = Vector3.Distance(from, to);
            float part = left > 0 ? Math.Min(speed * Time.deltaTime / left, 1) : 0;
            transform.position = new Vector3(from.x + (to.x - from.x) * part, from.y + (to.y - from.y) * part, from.z + (to.z - from.z) * part);
        }
    }

    public static class Application
    {
        /// <summary>A real folder; the host may point it elsewhere.</summary>
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentData")).FullName;
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static void LoadLevel(int index) => SceneManager.LoadScene(index);

        // There is no browser here.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Resources
    {
        /// <summary>A blank placeholder named after the path: the art is not in this repository.</summary>
        public static Object Load(string path)
        {
            var asset = new GameObject(path);
            Engine.objects.Remove(asset);
            return asset;
        }
    }

    public class Sprite : Object
    {
    }

    public class HideInInspector : Attribute
    {
    }
}
