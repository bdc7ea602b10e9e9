// Stand-in for the Unity engine's Object and GameObject: objects made in code, with components and
// children, copied by Instantiate. Only what the game's scripts call, and what the host needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        /// <summary>
        /// Copies a game object (or a component's object) with its components and children; fields
        /// that point at objects inside the original point at their copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            source.Copy(null, copies);
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (var field in t.GetFields(Engine.Members))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && copies.ContainsKey(o) ? copies[o] : value);
                    }
                }
            }
            return copies[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dropped;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent(typeof(Transform));
            foreach (Type type in components)
                AddComponent(type);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the component and any that its RequireComponent names; its Awake and Start come from
        /// the frame loop, so the host can set its fields first.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method, private or public, on each component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                Engine.Call(component, methodName);
        }

        internal void Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name);
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            foreach (Component component in components.Skip(1))
            {
                var added = (Component)Activator.CreateInstance(component.GetType(), true);
                added.gameObject = copy;
                copy.components.Add(added);
                copies[component] = added;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform, copies);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
