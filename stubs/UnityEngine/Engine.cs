// A plain stand-in for the Unity engine: it runs the scene's frames for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static Action<int> buildScene;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static double now;
        internal static int activeScene, sceneToLoad = -1;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour mb, string method, double due, float repeat)> invokes = new();
        internal static readonly Dictionary<GameObject, double> toDestroy = new Dictionary<GameObject, double>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        // Drops the scene and has the host build it anew
        public static void Load(int index)
        {
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            toDestroy.Clear();
            touching.Clear();
            activeScene = index;
            buildScene(index);
        }

        // One frame with these keys held
        public static void Frame(params KeyCode[] held)
        {
            keys = new HashSet<KeyCode>(held);
            now += Time.deltaTime;
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (!behaviours[i].started)
                {
                    behaviours[i].started = true;
                    behaviours[i].Send("Start");
                }
            }
            Triggers();
            SendAll("Update");
            for (int i = 0; i < invokes.Count; i++)
            {
                var inv = invokes[i];
                if (Due(inv.due))
                {
                    invokes[i] = (inv.mb, inv.method, inv.due + inv.repeat, inv.repeat);
                    inv.mb.Send(inv.method);
                }
            }
            SendAll("LateUpdate");
            foreach (var go in toDestroy.Where(d => Due(d.Value)).Select(d => d.Key).ToList())
            {
                toDestroy.Remove(go);
                objects.Remove(go);
                behaviours.RemoveAll(mb => mb.gameObject == go);
                invokes.RemoveAll(inv => inv.mb.gameObject == go);
            }
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                Load(index);
            }
        }

        // Collider2D objects overlap when x and y are each less than 1 apart
        static void Triggers()
        {
            var bodies = objects.Where(go => go.GetComponent<Collider2D>() != null).ToList();
            var overlaps = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Vector3 a = bodies[i].transform.position, b = bodies[j].transform.position;
                    // Any two Collider2D holders that pass this box test get OnTriggerEnter2D once
                    // per new overlap, with no Rigidbody2D or collider shape involved. Unity, by
                    // contrast, sends trigger messages only when a Rigidbody2D takes part.
                    if (Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && overlaps.Add((bodies[i], bodies[j])) && !touching.Contains((bodies[i], bodies[j])))
                    {
                        bodies[i].Send("OnTriggerEnter2D", bodies[j].GetComponent<Collider2D>());
                        bodies[j].Send("OnTriggerEnter2D", bodies[i].GetComponent<Collider2D>());
                    }
                }
            }
            touching = overlaps;
        }

        // Game time adds up in float steps, so a time within a hair of now is due
        static bool Due(double time)
        {
            return time <= now + 1e-4;
        }

        static void SendAll(string method)
        {
            foreach (var mb in behaviours.Where(mb => mb.started).ToList())
            {
                mb.Send(method);
            }
        }

        internal static void Send(this MonoBehaviour mb, string method, params object[] args)
        {
            mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(mb, args);
        }

        internal static void Send(this GameObject go, string method, params object[] args)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                mb.Send(method, args);
            }
        }
    }
}
