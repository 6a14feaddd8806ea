// Stand-in for the Unity engine, which no registry serves: the engine's own part (scene loading, the
// frame, the physics step, input) and the small services that the scripts call. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        // The scenes of the build, by name: each builds its objects, as the editor saved them.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        const float Gravity = 9.81f;
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        static List<MonoBehaviour> Scripts(IEnumerable<Component> components) => components.OfType<MonoBehaviour>().ToList();

        internal static void Awake(IEnumerable<Component> components)
        {
            foreach (MonoBehaviour b in Scripts(components))
            {
                b.Send("Awake");
            }
        }

        internal static void Load(string name)
        {
            foreach (GameObject o in scene)
            {
                o.gone = true;
            }
            scene.Clear();
            touching.Clear();
            scenes[name]();
            Awake(scene.SelectMany(o => o.components));
        }

        // One frame: Start for new scripts, FixedUpdate, one physics step, Update. Scripts destroyed
        // meanwhile are skipped; objects made during the frame start in the next one.
        public static void Frame(IEnumerable<KeyCode> held, float mouseX = 0)
        {
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(held);
            Input.mouseX = mouseX;
            List<MonoBehaviour> scripts = Scripts(scene.SelectMany(o => o.components));
            foreach (MonoBehaviour b in scripts.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            // FixedUpdate and the physics step run once in every frame here. Unity runs them once
            // for each fixed step that fits into the frame's time, which can be zero or several
            // times.
            Each(scripts, "FixedUpdate");
            Step();
            Each(scripts, "Update");
        }

        static void Each(List<MonoBehaviour> scripts, string method)
        {
            foreach (MonoBehaviour b in scripts.Where(b => b != null))
            {
                b.Send(method);
            }
        }

        static void Step()
        {
            float dt = Time.deltaTime;
            List<Rigidbody> bodies = scene.Select(o => o.GetComponent<Rigidbody>()).ToList();
            foreach (Rigidbody rb in bodies.Where(rb => rb != null))
            {
                rb.velocity += rb.pushed + new Vector3(0, -Gravity * dt, 0);
                rb.angularVelocity += rb.twisted;
                rb.pushed = rb.twisted = Vector3.zero;
                Transform t = rb.transform;
                t.position += rb.velocity * dt;
                // Gravity applies to every body, and every body is held at or above y 0. Unity has
                // a gravity switch on each body and stops bodies only at colliders.
                if (t.position.y < 0)
                {
                    t.position.y = 0;
                    rb.velocity.y = Math.Max(rb.velocity.y, 0);
                }
                float turn = rb.angularVelocity.magnitude * dt * 180 / MathF.PI;
                t.rotation = Quaternion.AngleAxis(turn, rb.angularVelocity) * t.rotation;
            }

            // Objects touch while less than one unit apart, one of them at least with a Rigidbody.
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < scene.Count; i++)
            {
                for (int j = i + 1; j < scene.Count; j++)
                {
                    GameObject a = scene[i], b = scene[j];
                    if ((bodies[i] != null || bodies[j] != null)
                        && (a.transform.position - b.transform.position).magnitude < 1)
                    {
                        now.Add((a, b));
                    }
                }
            }
            var before = touching;
            touching = now;
            foreach (var (a, b) in now.Except(before).ToList())
            {
                Tell(a, b, "OnCollisionEnter");
            }
            foreach (var (a, b) in before.Except(now).Where(p => p.Item1 != null && p.Item2 != null).ToList())
            {
                Tell(a, b, "OnCollisionExit");
            }
        }

        static void Tell(GameObject a, GameObject b, string method)
        {
            foreach (MonoBehaviour s in Scripts(a.components))
            {
                s.Send(method, new Collision { gameObject = b });
            }
            foreach (MonoBehaviour s in Scripts(b.components))
            {
                s.Send(method, new Collision { gameObject = a });
            }
        }
    }

    public enum KeyCode
    {
        A, D, K, L, P, Q, S, W, Y, Space, Mouse0, Mouse1
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = held;
        internal static float mouseX;

        static float Held(KeyCode key) => held.Contains(key) ? 1 : 0;

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => Held(KeyCode.D) - Held(KeyCode.A),
            "Vertical" => Held(KeyCode.W) - Held(KeyCode.S),
            _ => throw new ArgumentException("Input axis " + axisName + " is not set up")
        };

        /// <summary>
        /// Keyboard axes come back raw as -1, 0 or 1, whereas Unity smooths GetAxis over time.
        /// </summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Mouse X" => mouseX,
            _ => GetAxisRaw(axisName)
        };
    }

    public static class Time
    {
        // The fixed step of the frame and of the physics.
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The stub swaps the scene before the call returns. Unity completes LoadScene only in the
        /// next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
