// The host's side of the Unity engine stand-in: the live objects, the frame loop, input and levels.
// The engine itself does this part; the game's scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        public static bool QuitCalled { get; internal set; }

        public static void RegisterLevel(int index, Action build)
        {
            Application.levels[index] = build;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            Input.keysUp.Add(key);
        }

        public static void PressMouse(Vector3 position)
        {
            Input.mousePosition = position;
            Input.mouseDown = true;
        }

        public static void ReleaseMouse(Vector3 position)
        {
            Input.mousePosition = position;
            Input.mouseUp = true;
        }

        /// <summary>
        /// Runs one frame: Awake, then Start, for scripts that are new, then Update on every live
        /// script. Objects made during the frame join the next one.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            MonoBehaviour[] scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
                if (!script.gameObject.dropped)
                    Call(script, "Update");
            Input.keysDown.Clear();
            Input.keysUp.Clear();
            Input.mouseDown = Input.mouseUp = false;
        }

        /// <summary>
        /// Calls a method without parameters, found on the component's class or the nearest base class
        /// that declares it, private ones included.
        /// </summary>
        internal static void Call(Component component, string method)
        {
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo found = t.GetMethod(method, Members, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    found.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
