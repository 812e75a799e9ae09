// A plain stand-in for the Unity engine: time, coroutines, saved settings, the log, scenes, and the
// frame loop that the host drives (Engine, which is the stand-in's own and not Unity's).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        // The frame's step times timeScale.
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int startFrame;
        internal float wait;
        internal bool done;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
    }

    public static class Application
    {
        public static void Quit() => Engine.HasQuit = true;
    }

    public static class Engine
    {
        public const float FrameStep = 1f / 60;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static Action<int> buildScene;
        internal static int activeScene, pendingScene = -1;

        // The loaded scene's objects, inactive ones included.
        public static IReadOnlyList<GameObject> Objects => objects;

        // Set by Application.Quit: the host ends its run.
        public static bool HasQuit { get; internal set; }

        // Starts a new run of the game: all state is fresh and build scene 0 is loaded through the
        // host's builder, which makes the objects of a build index.
        public static void Run(Action<int> builder)
        {
            buildScene = builder;
            HasQuit = false;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Physics.Reset();
            pendingScene = 0;
            LoadPendingScene();
        }

        // A scene asked for with SceneManager.LoadScene replaces the loaded one's objects and
        // coroutines. The host calls this after each of its commands; Frame calls it at its end.
        public static void LoadPendingScene()
        {
            if (pendingScene < 0) return;
            objects.Clear();
            coroutines.Clear();
            activeScene = pendingScene;
            pendingScene = -1;
            buildScene(activeScene);
        }

        // One frame: physics, Start before a script's first Update, Update, then the coroutines
        // move on and the keys and buttons pressed are released.
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameStep * Time.timeScale;
            Physics.Simulate(Time.deltaTime);
            var scripts = Live<MonoBehaviour>();
            foreach (var script in scripts.Where(s => !s.started && IsLive(s)))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (var script in scripts.Where(s => s.started && IsLive(s)))
                script.Send("Update");
            foreach (var coroutine in coroutines.ToList())
            {
                // One started in this frame waits for the next.
                if (coroutine.done || coroutine.startFrame == Time.frameCount) continue;
                coroutine.wait -= Time.deltaTime;
                if (coroutine.wait <= 1e-5f) Step(coroutine);
            }
            coroutines.RemoveAll(c => c.done);
            Input.Release();
            LoadPendingScene();
        }

        internal static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).Where(c => !(c is Behaviour b) || b.enabled).ToList();

        static bool IsLive(Behaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeSelf;

        // The part before the first yield runs at once.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine, startFrame = Time.frameCount };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // Runs to the next yield: WaitForSeconds waits its scaled time, anything else one frame.
        static void Step(Coroutine coroutine)
        {
            try
            {
                coroutine.done = !coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                coroutine.done = true;
                Debug.LogException(e);
            }
            coroutine.wait = coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> match)
        {
            foreach (var coroutine in coroutines.Where(match))
                coroutine.done = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect after the frame or the host's command that asked for it.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
