// Stand-in for the Unity engine, which no registry serves: scene objects and their components. As in
// Unity, an object that is destroyed compares equal to null, while its fields can still be read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal virtual bool destroyed => false;

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Copies the object with its components and their fields into the scene, and wakes the copy.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.Awake(copy.components);
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            obj.gone = true;
            Engine.scene.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool gone;
        internal override bool destroyed => gone;

        // Like Unity's, a new object joins the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        internal override bool destroyed => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the script's own method of that name, if it has one, as the engine does.
        internal void Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * Vector3.up;

        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            Quaternion turn = Quaternion.AngleAxis(degrees, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        // Forces wait for the next physics step, so a velocity set in FixedUpdate does not cancel them.
        internal Vector3 pushed;
        internal Vector3 twisted;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            pushed += force * (mode == ForceMode.Force ? Time.deltaTime : 1);

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

        public void AddTorque(Vector3 torque) => twisted += torque * Time.deltaTime;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
