// Stand-in for the Unity engine, not the engine itself: the frame loop that a console host drives.
// It runs Start, Update, coroutines in scaled time, trigger messages and gizmos on the objects
// that the host creates, and reports what a player would see through Report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Where changes that a player would see are reported; null keeps quiet.</summary>
        public static Action<string> Report = Console.WriteLine;
        /// <summary>Builds the scene of an index with new GameObjects; set by the host.</summary>
        public static Action<int> Builder;

        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, double at)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double now;
        internal static int pendingLevel = -1;

        public static void Tell(string message) { Report?.Invoke(message); }

        /// <summary>Drops the scene, builds scene n anew and runs its first frame.</summary>
        public static void Load(int n)
        {
            objects.Clear(); coroutines.Clear(); touching.Clear();
            now = 0; pendingLevel = -1;
            Application.loadedLevel = n;
            var report = Report;
            Report = null;
            Builder(n);
            Report = report;
            Tell("scene " + n + " loaded");
            Step(0);
        }

        /// <summary>One frame of dt seconds: Start, triggers, Update, coroutines, then a pending load.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            var scripts = Live<MonoBehaviour>();
            foreach (var s in scripts)
                if (s.enabled && !s.started && s.gameObject.activeInHierarchy) { s.started = true; Call(s, "Start"); }
            Triggers();
            foreach (var s in scripts)
                if (s.enabled && s.started && s.gameObject.activeInHierarchy) Call(s, "Update");
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (now + 1e-4 >= c.at) { coroutines.Remove(c); Run(c.owner, c.routine); }
            }
            Input.mouseDown = false;
            Input.keyDown = Input.keyUp = KeyCode.None;
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        /// <summary>Calls OnDrawGizmos on the scripts of every active object.</summary>
        public static void DrawGizmos()
        {
            foreach (var s in Live<MonoBehaviour>()) Call(s, "OnDrawGizmos");
        }

        /// <summary>The components of a kind on active objects.</summary>
        static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        internal static List<Collider> Colliders() { return Live<Collider>().Where(c => c.enabled).ToList(); }

        static void Triggers()
        {
            var cols = Colliders();
            var overlaps = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if (cols[i].Overlaps(cols[j])) overlaps.Add((cols[i], cols[j]));
            foreach (var p in overlaps.Except(touching).ToList()) Touch(p, "OnTriggerEnter");
            foreach (var p in touching.Except(overlaps).ToList()) Touch(p, "OnTriggerExit");
            touching = overlaps;
        }

        static void Touch((Collider a, Collider b) pair, string message)
        {
            foreach (var s in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, message, pair.b);
            foreach (var s in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, message, pair.a);
        }

        /// <summary>Calls a method of any visibility by name; an exception is printed, as the engine does.</summary>
        internal static bool Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Fail(target, method, e.InnerException); }
            return true;
        }

        static void Fail(object target, string method, Exception e)
        {
            Tell(e.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.Message);
        }

        /// <summary>Runs a coroutine up to its next yield and schedules the rest in scaled time.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            try { if (!routine.MoveNext()) return; }
            catch (Exception e) { Fail(owner, "coroutine", e); return; }
            var wait = routine.Current as WaitForSeconds;
            coroutines.Add((owner, routine, now + (wait != null ? wait.seconds : 0)));
        }
    }
}
