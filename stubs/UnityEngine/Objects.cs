// A plain stand-in for the Unity engine: objects, components and the values they hold.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame, or that many seconds of game time later
        public static void Destroy(GameObject obj, float t = 0f)
        {
            // A destroyed object stays a plain non-null reference here and is only dropped from
            // the engine's lists, whereas Unity makes a destroyed object compare equal to null.
            if (Engine.objects.Contains(obj))
            {
                double due = Engine.now + t;
                Engine.toDestroy[obj] = Engine.toDestroy.TryGetValue(obj, out var was) ? Math.Min(was, due) : due;
            }
        }

        // A copy with the original's tag and components, named as Unity names clones
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            foreach (var c in original.components)
            {
                clone.Add(c.CopyFor(clone));
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            return Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal Component Add(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
            }
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add((this, methodName, Engine.now + time, repeatRate));
        }
    }

    public class Collider2D : Component
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Transform
    {
        /// <summary>
        /// Position is a field here, so a caller can change position.y alone. On Unity's Transform,
        /// position is a property, and such a line does not compile.
        /// </summary>
        public Vector3 position;

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public enum Space
    {
        World
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 down = new Vector3(0, -1, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public override string ToString()
        {
            return $"({x:0.00}, {y:0.00}, {z:0.00})";
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }
}
