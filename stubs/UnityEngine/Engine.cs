// Stand-in for the Unity player: the host side that the start program drives. It builds the registered scenes,
// runs frames on a simulated clock (Start, physics, Update, coroutines, Invoke), loads scenes and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        private const double Epsilon = 1e-6;

        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        private static List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly List<Pending> _invokes = new List<Pending>();
        private static string _nextScene;
        private static bool _building;
        private static bool _quitting;
        private static int _frame;

        internal static double Now { get; private set; }

        public static string Scene { get; private set; }
        public static bool HasQuit { get; private set; }
        public static IReadOnlyList<GameObject> Objects => _objects;
        public static List<string> Sounds { get; } = new List<string>();

        public static void AddScene(string name, Action build)
        {
            _scenes[name] = build;
        }

        public static void Launch(string scene)
        {
            Now = 0;
            _frame = 0;
            _nextScene = null;
            _quitting = false;
            HasQuit = false;
            Sounds.Clear();
            PlayerPrefs.Load();
            Load(scene);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !HasQuit; i--)
            {
                Frame();
            }
        }

        internal static void Register(GameObject gameObject) => _objects.Add(gameObject);

        internal static void RequestScene(string name) => _nextScene = name;

        internal static void RequestQuit() => _quitting = true;

        private static void Load(string name)
        {
            _routines.Clear();
            _invokes.Clear();
            _objects = new List<GameObject>();
            Scene = name;
            _building = true;
            _scenes[name]();
            _building = false;
            foreach (var gameObject in _objects.ToList())
            {
                if (!gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (var behaviour in gameObject.Components.OfType<MonoBehaviour>().ToList())
                {
                    Wake(behaviour);
                }
            }
        }

        /// <summary>
        /// Every frame advances the clock by exactly FrameTime and steps each simulated Rigidbody2D
        /// once, unlike Unity, whose frame length varies and whose physics runs on a fixed timestep
        /// of its own.
        /// </summary>
        private static void Frame()
        {
            _frame++;
            Now += FrameTime;

            foreach (var behaviour in ActiveBehaviours().Where(b => b.Awoken && !b.Started))
            {
                behaviour.Started = true;
                Send(behaviour, "Start");
            }

            var walls = _objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
            foreach (var body in _objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && b.simulated).ToList())
            {
                body.Step(FrameTime, walls);
            }

            foreach (var behaviour in ActiveBehaviours())
            {
                Send(behaviour, "Update");
            }

            foreach (var routine in _routines.ToList())
            {
                if (routine.Stopped)
                {
                    _routines.Remove(routine);
                }
                else if (routine.LastFrame != _frame && Now + Epsilon >= routine.ResumeAt)
                {
                    Advance(routine);
                }
            }

            foreach (var pending in _invokes.Where(p => Now + Epsilon >= p.Due).ToList())
            {
                _invokes.Remove(pending);
                Send(pending.Target, pending.Method);
            }

            if (_nextScene != null)
            {
                string next = _nextScene;
                _nextScene = null;
                Load(next);
            }

            if (_quitting)
            {
                PlayerPrefs.Save();
                HasQuit = true;
            }
        }

        private static IEnumerable<MonoBehaviour> ActiveBehaviours() =>
            _objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (_building || behaviour.Awoken)
            {
                return;
            }
            behaviour.Awoken = true;
            Send(behaviour, "Awake");
            if (behaviour.gameObject.activeInHierarchy)
            {
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Activate(GameObject gameObject)
        {
            if (_building)
            {
                return;
            }
            foreach (var behaviour in gameObject.Components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.Awoken)
                {
                    Wake(behaviour);
                }
                else
                {
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (var child in gameObject.Children.Where(c => c.activeSelf).ToList())
            {
                Activate(child);
            }
        }

        // Unity stops the coroutines of an object that is deactivated.
        internal static void Deactivate(GameObject gameObject)
        {
            foreach (var routine in _routines.Where(r => r.Owner.gameObject == gameObject))
            {
                routine.Stopped = true;
            }
            foreach (var child in gameObject.Children.Where(c => c.activeSelf))
            {
                Deactivate(child);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine($"Coroutine couldn't be started because the game object '{owner.gameObject.name}' is inactive!");
                return;
            }
            var body = (IEnumerator)Find(owner.GetType(), name).Invoke(owner, null);
            var routine = new Routine { Owner = owner, Name = name, Body = body };
            _routines.Add(routine);
            Advance(routine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (var routine in _routines.Where(r => r.Owner == owner && r.Name == name))
            {
                routine.Stopped = true;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time)
        {
            _invokes.Add(new Pending { Target = owner, Method = name, Due = Now + time });
        }

        // Runs the coroutine to its next yield; one that was stopped meanwhile goes no further.
        private static void Advance(Routine routine)
        {
            bool more;
            try
            {
                more = routine.Body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            routine.LastFrame = _frame;
            if (!more || routine.Stopped)
            {
                routine.Stopped = true;
                _routines.Remove(routine);
                return;
            }
            routine.ResumeAt = routine.Body.Current is WaitForSeconds wait ? Now + wait.Seconds : Now;
        }

        internal static void Send(Component target, string message, params object[] args)
        {
            var method = Find(target.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        private static MethodInfo Find(Type type, string name) =>
            type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        private class Routine
        {
            public MonoBehaviour Owner;
            public string Name;
            public IEnumerator Body;
            public double ResumeAt;
            public int LastFrame;
            public bool Stopped;
        }

        private class Pending
        {
            public MonoBehaviour Target;
            public string Method;
            public double Due;
        }
    }
}
