// Stands in for the Unity player loop: the live objects, frames, coroutines and scene loading.
// The console player (stubs/Player) registers the scenes, drives the frames and reads Output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int frame;
        internal float resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    public static class Engine
    {
        public const float FrameStep = 1f / 30;
        /// <summary>Where the stand-ins print what a person would see or hear outside the scene.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        /// <summary>The live objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static int frameCount;
        internal static float time;
        static List<GameObject> built = new List<GameObject>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static string sceneToLoad;
        internal static int loadedLevel;

        public static void Print(string line) { Output(line); }

        /// <summary>Destroys every object and forgets the scenes: a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var go in objects) go.destroyed = true;
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            sceneNames.Clear();
            scenes.Clear();
            toDestroy.Clear();
            sceneToLoad = null;
            frameCount = 0;
            time = 0;
            quit = false;
            Time.timeScale = 1;
        }

        /// <summary>Registers a scene builder; the order of registration is the build order.</summary>
        public static void AddScene(string name, Action builder)
        {
            sceneNames.Add(name);
            scenes[name] = builder;
        }

        /// <summary>Creates objects as the editor would: their fields are set before any Awake runs.</summary>
        public static void Build(Action builder)
        {
            building = true;
            built = new List<GameObject>();
            try { builder(); }
            finally { building = false; }
            foreach (var go in built)
                if (!go.prefab && go.activeInHierarchy) Enable(go);
        }

        /// <summary>Keeps an object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in Subtree(go)) { t.prefab = true; objects.Remove(t); }
            return go;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building) built.Add(go);
        }

        /// <summary>Destroys the objects not kept alive and builds the named scene.</summary>
        public static void LoadNow(string name)
        {
            foreach (var go in objects.Where(o => !o.transform.Root.gameObject.keep).ToList())
            {
                if (go.activeInHierarchy) Deactivate(go);
                go.destroyed = true;
                objects.Remove(go);
            }
            loadedLevel = sceneNames.IndexOf(name);
            Print("scene " + name);
            Build(scenes[name]);
        }

        internal static void LoadLevel(string name) { sceneToLoad = name; }
        internal static string SceneName(int index) { return sceneNames[index]; }

        internal static void Destroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Subtree(child.gameObject)) yield return g;
        }

        static void Enable(GameObject go)
        {
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour b && !go.destroyed) b.Enable();
        }

        internal static void Activate(GameObject root)
        {
            foreach (var go in Subtree(root))
                if (go.activeInHierarchy) Enable(go);
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (var go in Subtree(root))
                foreach (var c in go.components)
                    if (c is MonoBehaviour b) b.Disable();
        }

        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> copies)
        {
            // The copy keeps the original's name, whereas Unity's Instantiate adds (Clone) to the
            // top copy's name.
            var go = new GameObject(original.name) { tag = original.tag };
            go.SetActive(original.activeSelf);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            go.transform.parent = parent;
            foreach (var c in original.components)
                if (!(c is Transform)) copies[c] = c.CloneTo(go);
            foreach (var child in original.transform.children)
                Clone(child.gameObject, go.transform, copies);
            return go;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, end of frame, destroys, a scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
                if (!b.started && Live(b)) { b.started = true; b.Send("Start"); }
            foreach (var b in behaviours)
                if (Live(b)) b.Send("Update");
            foreach (var c in coroutines.ToList())
                if (!c.done && !(c.routine.Current is WaitForEndOfFrame) && Ready(c)) Step(c);
            foreach (var c in coroutines.ToList())
                if (!c.done && c.routine.Current is WaitForEndOfFrame) Step(c);
            coroutines.RemoveAll(c => c.done || !Live(c.owner));
            foreach (var obj in toDestroy.ToList())
            {
                var go = obj as GameObject;
                // A component or other non-GameObject is only flagged destroyed. It stays on its
                // GameObject and gets no OnDisable, whereas Unity removes it.
                if (go == null) { obj.destroyed = true; continue; }
                if (go.activeInHierarchy) Deactivate(go);
                foreach (var g in Subtree(go)) { g.destroyed = true; objects.Remove(g); }
            }
            toDestroy.Clear();
            Input.EndFrame();
            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                LoadNow(name);
            }
        }

        /// <summary>Runs frames for that many seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            // Frames run back to back without waiting on the clock, so Run(1) rounds 1 / (1/30) to
            // 30 frames done at once, whereas Unity paces frames in real time.
            for (int i = 0; i < Math.Round(seconds / FrameStep) && !quit; i++) Frame();
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.Destroyed && b.gameObject.activeInHierarchy;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.routine.Current)
            {
                case WaitForSeconds _: return time >= c.resumeAt;
                case WWW www: return www.isDone;
                case Coroutine other: return other.done;
                default: return frameCount > c.frame;
            }
        }

        internal static void Step(Coroutine c)
        {
            if (!Live(c.owner) || !c.routine.MoveNext()) { c.done = true; return; }
            c.frame = frameCount;
            if (c.routine.Current is WaitForSeconds wait) c.resumeAt = time + wait.seconds;
        }
    }
}
