// Stand-in for Unity: the player loop that the host drives frame by frame on simulated time.
// Per frame: a pending scene load, Start, Update, coroutines, due Invokes, then the deferred destroys.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>The objects of the loaded scene.</summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, MethodInfo method, float at)> invokes = new List<(MonoBehaviour, MethodInfo, float)>();
        internal static readonly List<Object> destroyQueue = new List<Object>();

        /// <summary>Runs one frame of deltaTime simulated seconds.</summary>
        public static void Frame()
        {
            SceneManager.LoadPending();
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            Time.time += Time.deltaTime;
            foreach (var c in coroutines.ToArray())
                if (c.owner && c.resumeAt <= Time.time + 1e-4f && !Guard(() => Step(c))) coroutines.Remove(c);
            foreach (var call in invokes.ToArray())
                if (call.at <= Time.time + 1e-4f)
                {
                    invokes.Remove(call);
                    if (call.target) Guard(() => call.method.Invoke(call.target, null));
                }
            foreach (var o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            coroutines.RemoveAll(c => !c.owner);
            Input.Clear();
        }

        /// <summary>Runs frames until the given simulated seconds have passed.</summary>
        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end - 1e-4f && !Application.quitRequested;) Frame();
        }

        /// <summary>Advances a coroutine to its next yield; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) return false;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
            return true;
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            var go = o as GameObject;
            if (go != null)
            {
                foreach (var c in go.components) DestroyNow(c);
                Scene.Remove(go);
            }
            else if (o is MonoBehaviour b)
            {
                behaviours.Remove(b);
                Call(b, "OnDestroy");
            }
            o.destroyed = true;
        }

        /// <summary>Destroys every object of the loaded scene, as a scene change does.</summary>
        internal static void Unload()
        {
            foreach (var go in Scene.ToArray()) DestroyNow(go);
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
        }

        private static void Call(MonoBehaviour b, string name)
        {
            var method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method != null) Guard(() => method.Invoke(b, null));
        }

        /// <summary>As in Unity, an exception thrown by a script is logged and the frame goes on.</summary>
        private static bool Guard(System.Func<object> call)
        {
            try
            {
                return call() is bool result ? result : true;
            }
            catch (System.Exception e)
            {
                var inner = e is TargetInvocationException ? e.InnerException : e;
                Recorder.Add("exception: " + inner.GetType().Name + ": " + inner.Message);
                return false;
            }
        }
    }
}
