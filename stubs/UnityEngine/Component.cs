// Stand-in for the Unity engine's components: Component, Behaviour, MonoBehaviour, Transform, Renderer,
// AudioSource, AudioClip and Camera. Nothing is drawn or heard; the host reads the state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// A script: the frame loop calls its Awake, then Start, before its first Update.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    /// <summary>
    /// World position; a child keeps its offset from its parent when the parent moves.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;

        public Vector3 position
        {
            get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform ? value - parentTransform.position : value; }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value)
                    value.children.Add(this);
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 eulerAngles { get; private set; }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 axis, float angle)
        {
            eulerAngles = eulerAngles + axis * angle;
        }
    }

    /// <summary>
    /// The object's sprite or text is on screen while this is enabled.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    /// <summary>
    /// Screen units are world units: a screen point's ray starts at the camera's z and runs along +z.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }
}
