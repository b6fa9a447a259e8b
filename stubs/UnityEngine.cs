// Stand-in for the Unity engine: the types and members the scripts in src/ call, and Engine, the
// host's frame loop, which plays the engine's part: it runs one frame at a time and calls each
// behaviour's Start, Update and LateUpdate by name, as Unity does. Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// One frame of deltaTime seconds: Start on each behaviour that has not started, then
        /// every Update, then every LateUpdate; what was destroyed goes at the frame's end.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.scene)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b)
                        behaviours.Add(b);

            foreach (MonoBehaviour b in behaviours)
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in behaviours)
                b.Call("Update");
            foreach (MonoBehaviour b in behaviours)
                b.Call("LateUpdate");
            Object.DestroyPending();
        }
    }

    public class Object
    {
        private static readonly List<Object> pending = new List<Object>();
        private bool destroyed;

        /// <summary>Removes obj at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            pending.Add(obj);
        }

        internal static void DestroyPending()
        {
            foreach (Object obj in pending.ToArray())
                obj.OnDestroyed();
            pending.Clear();
        }

        internal virtual void OnDestroyed()
        {
            destroyed = true;
        }

        /// <summary>False once the object is destroyed, as Unity's objects are.</summary>
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string name;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name with value on every component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                c.Call(methodName, value);
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            scene.Remove(this);
            foreach (Component c in components)
                c.OnDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>Calls this component's own method by name, private or not, if it has one.</summary>
        internal void Call(string methodName, params object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Camera : Component
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        IPhonePlayer
    }

    public static class Application
    {
        /// <summary>Set by the host: the platform the game runs on.</summary>
        public static RuntimePlatform platform { get; set; }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarningFormat(string format, params object[] args) => Console.Error.WriteLine("Warning: " + string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Console.Error.WriteLine("Error: " + string.Format(format, args));
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}
