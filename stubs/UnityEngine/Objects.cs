// Stand-in for the Unity engine (not Unity): the scene's objects, components and transforms that
// the game's scripts call, with no rendering and no physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Removes the object from its parent at once.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).transform.parent = null;
        }

        // A deep copy of the original's objects and components, as a child of parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Unity names the copy after the original with "(Clone)" added; this stub keeps the
            // name, which the tests compare, and accepts only GameObject originals.
            return (original as GameObject).Copy(parent) as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unity calls OnEnable or OnDisable on the object's scripts here; this stub only sets the
        /// flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        // Depth first, on active objects only.
        public T GetComponentInChildren<T>() where T : class
        {
            T found = activeInHierarchy ? GetComponent<T>() : null;
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return found;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            foreach (Component component in components.GetRange(1, components.Count - 1))
                component.CopyTo(copy);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal void CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.components.Add(copy);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Unity's Rotate turns in local space and keeps eulerAngles within 0 to 360; this stub
        /// adds the angles as given, so z can go negative.
        /// </summary>
        public void Rotate(Vector3 angles)
        {
            eulerAngles = eulerAngles + angles;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the first step at once, the rest from the frame loop.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { steps = routine });
        }
    }

    public class Camera : Component
    {
        // The first camera on an active object of the scene.
        public static Camera main
        {
            get
            {
                // Unity's Camera.main also requires the MainCamera tag; this stub does not check
                // tags.
                foreach (GameObject root in Engine.scene)
                    if (root.GetComponentInChildren<Camera>() is Camera camera)
                        return camera;
                return null;
            }
        }
    }

    public class AudioSource : Component
    {
        public bool mute;

        public void Play()
        {
            Console.WriteLine("audio: " + gameObject.name + (mute ? " plays muted" : " plays"));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 back { get { return new Vector3(0, 0, -1); } }

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color32 color = new Color32(0, 0, 0, 255);
    }
}
