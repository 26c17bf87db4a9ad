// Stand-in for Unity's player loop, scene loading (UnityEngine.SceneManagement) and UI texts and
// images (UnityEngine.UI): what the engine does around the scripts. The console host and the
// tests drive it: Load builds a scene that the host registered, Run advances game time in fixed
// 0.02 s frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static double time;
        static long frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static string sceneToLoad;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Drops the current scene's objects, builds the named scene, then wakes and starts its scripts.</summary>
        public static void Load(string scene)
        {
            foreach (var o in objects.ToList()) Remove(o);
            routines.Clear();
            SceneManager.builders[scene]();
            WakeAndStart();
        }

        /// <summary>Runs the frames of that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
        }

        static void Frame()
        {
            frame++;
            time = frame * (double)step;
            WakeAndStart();
            foreach (var b in Running()) Call(b, "FixedUpdate");
            foreach (var b in Running()) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.due - 1e-4)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }
            EndFrame();
        }

        /// <summary>Carries out the frame's destroys and a scene load that a script asked for.</summary>
        public static void EndFrame()
        {
            foreach (var obj in destroyQueue.ToList())
            {
                if (obj is GameObject g) foreach (var o in objects.Where(o => o.transform.IsChildOf(g.transform)).ToList()) Remove(o);
                else if (obj is Component c && c.gameObject.components.Remove(c)) c.destroyed = true;
            }
            destroyQueue.Clear();
            var scene = sceneToLoad;
            sceneToLoad = null;
            if (scene != null) Load(scene);
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
        }

        static void WakeAndStart()
        {
            foreach (var b in Active().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.enabled) Call(b, "OnEnable");
            }
            foreach (var b in Active().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        static List<Behaviour> Active() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList();
        static List<Behaviour> Running() => Active().Where(b => b.enabled && b.started).ToList();

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                // A yield of null waits for the next frame.
                if (routine.MoveNext()) routines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0.001)));
            }
            catch (Exception e) { Report(owner, e); }
        }

        internal static void Call(Component target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(target, e.InnerException); }
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Report(Component target, Exception e) => Debug.Log($"{e.GetType().Name} in {target.GetType().Name}: {e.Message}");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>The host names the code that builds each scene.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadSceneAsync(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}
