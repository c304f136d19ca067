// Stand-in for the Unity engine, which is not rebuilt here: the host's side of it. A host lists
// its scenes (there are no scene files: each is built by code), then runs frames in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The host's list of scenes; a scene's buildIndex is its place here.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        const float frameTime = 1 / 60f;
        /// <summary>Where print writes, as Unity writes to its log.</summary>
        public static TextWriter log = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneToLoad;
        internal static Scene active;
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wake;
            public int frame;
        }

        /// <summary>A clean start: no objects, scenes, coroutines or pending loads, time running.</summary>
        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            scenes.Clear();
            sceneToLoad = null;
            active = default;
            Time.timeScale = 1;
            Time.time = 0;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / frameTime); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Every Awake of the frame runs before any Start, and Start before the first Update.
            do
                while (Pass(b => !b.awoken, b => { b.awoken = true; b.Call("Awake"); })) { }
            while (Pass(b => b.awoken && !b.started, b => { b.started = true; b.Call("Start"); }));
            Pass(b => b.started, b => b.Call("Update"));
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < frame && Time.time >= routine.wake)
                    Advance(routine);
            }
            EndOfFrame();
        }

        static bool Pass(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> call)
        {
            bool any = false;
            foreach (GameObject o in objects.ToArray())
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToArray())
                    if (o.activeInHierarchy && due(behaviour))
                    {
                        call(behaviour);
                        any = true;
                    }
            return any;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) =>
            Advance(new Routine { owner = owner, steps = steps });

        // Runs a coroutine to its next yield; WaitForSeconds counts scaled time.
        static void Advance(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.steps.MoveNext())
                return;
            routine.wake = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        static void EndOfFrame()
        {
            foreach (GameObject o in destroyed.ToArray())
                Remove(o);
            destroyed.Clear();
            if (sceneToLoad == null)
                return;
            // A load destroys every object but those given to DontDestroyOnLoad, then builds the scene.
            foreach (GameObject o in objects.ToArray())
                if (!o.destroyed && o.transform.parent == null && !o.kept)
                    Remove(o);
            active = new Scene { name = sceneToLoad, buildIndex = scenes.FindIndex(s => s.name == sceneToLoad) };
            sceneToLoad = null;
            scenes[active.buildIndex].build();
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            o.transform.SetParent(null);
            foreach (Transform child in o.transform.children.ToArray())
                Remove(child.gameObject);
        }
    }
}
