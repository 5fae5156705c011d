// Stand-in of the engine (UnityEngine), not the engine itself: the one scene, played time, and the
// two calls that the host (the example, the tests) makes in the engine's place.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal struct Pending
        {
            public double due;
            public MonoBehaviour script;
            public string method;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static double played;

        /// <summary>
        /// Empties the scene, as loading a new one would.
        /// </summary>
        public static void NewScene()
        {
            foreach (GameObject go in scene)
            {
                go.destroyed = true;
            }
            scene.Clear();
            invokes.Clear();
            played = 0;
        }

        /// <summary>
        /// Plays one frame of the given length: Start for each script that runs and has not
        /// started, Update for each script that runs, then the Invokes that have come due.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            played += seconds;
            List<MonoBehaviour> scripts = scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => s.Runs && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.Runs && s.started))
            {
                script.Call("Update");
            }
            List<Pending> due = invokes.Where(p => p.due <= played).OrderBy(p => p.due).ToList();
            invokes.RemoveAll(p => p.due <= played);
            foreach (Pending pending in due.Where(p => !p.script.Gone))
            {
                pending.script.Call(pending.method);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
