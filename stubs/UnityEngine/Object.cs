// Plain stand-in for the Unity engine's objects and components: only the members the scripts and
// the example's host part use. The engine itself is not here; the host calls the lifecycle methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastInstanceId;
        readonly int instanceId = ++lastInstanceId;

        public virtual string name { get; set; }

        public int GetInstanceID() => instanceId;
    }

    public class GameObject : Object
    {
        // The loaded scene: the objects that physics queries see and the host runs each frame.
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public static IReadOnlyList<GameObject> SceneObjects => scene;

        public static void UnloadScene() => scene.Clear();

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);

        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Adds the component and calls its Awake, as the engine does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;

        /// <summary>Calls the method of that name, public or not, on each component that has one.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
                Call(component, methodName);
        }

        static void Call(Component component, string methodName) => component.GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
            ?.Invoke(component, null);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
    }

    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// Position and facing. The facing is kept as forward and up vectors, changed only by LookAt.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 forward { get; private set; } = Vector3.forward;
        public Vector3 up { get; private set; } = Vector3.up;

        /// <summary>As in the engine, a point at the transform's own position leaves the facing as it is.</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var direction = (worldPosition - position).normalized;
            if (direction.magnitude == 0)
                return;
            forward = direction;
            up = (worldUp - forward * Vector3.Dot(worldUp, forward)).normalized;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Component
    {
    }

    public struct AnimatorStateInfo
    {
    }

    public class AnimationCurve
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteAlways : Attribute
    {
    }
}
