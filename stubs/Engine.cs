// Stand-in for the Unity engine's host side: what the engine does between the scripts' calls. It
// builds scenes with builders the host registers, calls Awake, Start, Update and LateUpdate in
// Unity's order, resumes coroutines, sends OnTriggerEnter/OnTriggerExit for overlapping box
// colliders, and loads a scene asked for during a frame at the frame's end.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static bool loading, inFrame;
        internal static string pending;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Load(string name)
        {
            foreach (var old in objects) old.destroyed = true;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            scene = name;
            loading = true;
            try { SceneManagement.SceneManager.builders[name](); }
            finally { loading = false; }
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Wake(root);
        }

        // Awake, once, for the scripts of an object that is active in the hierarchy, and its children.
        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var script in go.GetComponents<MonoBehaviour>())
            {
                if (script.awoken) continue;
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Send(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);

        static bool Live(MonoBehaviour script) => script.gameObject && script.gameObject.activeInHierarchy && script.enabled && script.awoken;

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        internal static List<BoxCollider> Colliders() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step((owner, routine, 0));

        // Runs the routine to its next yield; a WaitForSeconds resumes it that much game time later.
        static void Step((MonoBehaviour owner, IEnumerator routine, float at) entry)
        {
            routines.Remove(entry);
            if (entry.routine.MoveNext())
                routines.Add((entry.owner, entry.routine, Time.time + ((entry.routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            inFrame = true;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            StartScripts();
            Triggers();
            foreach (var script in Scripts()) if (Live(script) && script.started) Send(script, "Update");
            foreach (var entry in routines.ToList())
            {
                if (entry.at > Time.time) continue;
                if (Live(entry.owner)) Step(entry);
                else routines.Remove(entry);
            }
            foreach (var script in Scripts()) if (Live(script) && script.started) Send(script, "LateUpdate");
            inFrame = false;
            Input.held.Clear();
            Input.axes.Clear();
            if (pending == null) return;
            var next = pending;
            pending = null;
            Load(next);
            // Unity starts the new scene before it takes the player's next click.
            StartScripts();
        }

        static void StartScripts()
        {
            foreach (var script in Scripts())
            {
                if (!Live(script) || script.started) continue;
                script.started = true;
                Send(script, "Start");
            }
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < System.Math.Round(seconds / 0.02f) && !quit; frame++) Frame();
        }

        static void Triggers()
        {
            var boxes = Colliders();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Touch(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)).ToList())
                Touch(pair, "OnTriggerExit");
            touching = now;
        }

        /// <summary>
        /// Boxes here sit axis-aligned at the object's position, ignoring rotation, scale and
        /// collider centre, and faces that only touch do not count; Unity's box colliders turn and
        /// scale with their transform.
        /// </summary>
        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 from = a.transform.position, to = b.transform.position;
            for (int axis = 0; axis < 3; axis++)
                if (System.Math.Abs(from[axis] - to[axis]) >= (a.size[axis] + b.size[axis]) / 2) return false;
            return true;
        }

        /// <summary>
        /// Both sides get the message whenever their scripts are live, with no Rigidbody or trigger
        /// collider needed; Unity sends trigger messages only when one collider is a trigger and a
        /// Rigidbody is involved.
        /// </summary>
        static void Touch((BoxCollider a, BoxCollider b) pair, string message)
        {
            foreach (var script in pair.a.gameObject.GetComponents<MonoBehaviour>()) if (Live(script)) Send(script, message, pair.b);
            foreach (var script in pair.b.gameObject.GetComponents<MonoBehaviour>()) if (Live(script)) Send(script, message, pair.a);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's scene builders, by the names the scripts load.</summary>
        public static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();

        public static void LoadScene(string sceneName)
        {
            if (Engine.inFrame) Engine.pending = sceneName;
            else Engine.Load(sceneName);
        }
    }
}
