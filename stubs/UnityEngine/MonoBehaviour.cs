// Stand-in for the Unity engine (UnityEngine): scripts, coroutines and the player loop that runs
// them. Engine.Step is one frame: pending Starts, then Updates, then coroutines, then LateUpdates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Unity refuses to start a coroutine on an inactive GameObject and logs an error. This
        /// stub starts it anyway and runs it to its first yield; Step then stops it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in Engine.coroutines.Where(each => each.owner == this && each.routine == routine).ToList())
            {
                coroutine.Stop();
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // A yielded IEnumerator runs at once as a nested routine; a yielded Coroutine is waited for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private readonly List<Coroutine> waiters = new List<Coroutine>();
        private int resumeFrame;
        private float resumeTime;
        private Coroutine waitingFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal bool IsReady => !done && waitingFor == null && Time.frameCount >= resumeFrame && Time.time >= resumeTime;

        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception exception)
                {
                    Engine.Report(exception);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) Finish();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (yielded is Coroutine other)
                {
                    if (other.done) continue;
                    waitingFor = other;
                    other.waiters.Add(this);
                    return;
                }
                resumeFrame = Time.frameCount + 1;
                resumeTime = yielded is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
                return;
            }
        }

        internal void Stop()
        {
            done = true;
            Engine.coroutines.Remove(this);
        }

        private void Finish()
        {
            Stop();
            foreach (Coroutine waiter in waiters.ToList())
            {
                waiter.waitingFor = null;
                if (!waiter.done) waiter.Advance();
            }
        }
    }

    // The player's loop and scene, for the host and the tests.
    public static class Engine
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Objects => sceneObjects.ToList();

        // The routines that are running, each as started with StartCoroutine.
        public static IEnumerable<IEnumerator> Routines => coroutines.Select(coroutine => coroutine.routine).ToList();

        // An empty scene at time zero.
        public static void Reset()
        {
            sceneObjects.Clear();
            coroutines.Clear();
            exceptions.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
        }

        // Takes an object and its children out of the scene, as a prefab asset kept for Instantiate.
        public static GameObject MakePrefab(GameObject gameObject)
        {
            foreach (GameObject each in gameObject.SelfAndDescendants()) sceneObjects.Remove(each);
            return gameObject;
        }

        public static void Step()
        {
            Time.frameCount += 1;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Running().ToList();
            // Only Start, Update and LateUpdate are ever sent. Unlike Unity, this stub never calls
            // Awake, OnEnable, OnDisable or OnDestroy, so any setup or teardown placed there does
            // not run, not even for Instantiate, AddComponent or SetActive.
            foreach (MonoBehaviour behaviour in behaviours.Where(each => !each.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Running()) Send(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                bool ownerRuns = !coroutine.owner.destroyed && coroutine.owner.gameObject.activeInHierarchy;
                if (!ownerRuns) coroutine.Stop();
                else if (coroutine.IsReady) coroutine.Advance();
            }
            foreach (MonoBehaviour behaviour in Running()) Send(behaviour, "LateUpdate");
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Ceiling(seconds / Time.deltaTime); frames > 0; frames--) Step();
        }

        private static IEnumerable<MonoBehaviour> Running() =>
            sceneObjects.ToList().Where(each => !each.destroyed && each.activeInHierarchy)
                .SelectMany(each => each.components.OfType<MonoBehaviour>().ToList())
                .Where(each => each.enabled && !each.destroyed);

        private static void Send(MonoBehaviour behaviour, string message)
        {
            if (message == "Update" && !behaviour.started) return;
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                Report(exception.InnerException);
            }
        }

        // As in Unity, a script's exception is logged and the loop goes on; the host and tests read them here.
        public static readonly List<Exception> exceptions = new List<Exception>();

        internal static void Report(Exception exception)
        {
            exceptions.Add(exception);
            Debug.Log(exception);
        }
    }
}
