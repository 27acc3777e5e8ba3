// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), which
// cannot be had here. It holds only what the scripts in src/ call and what the example needs to
// build a scene and run it; it is not Unity and draws nothing.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public float magnitude { get { return (float)System.Math.Sqrt(Dot(this, this)); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        /// <summary>
        /// The unsigned angle in degrees between two directions; 0 when either has no length.
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            if (lengths < 1e-15f)
                return 0;
            float cos = System.Math.Clamp(Dot(from, to) / lengths, -1f, 1f);
            return (float)(System.Math.Acos(cos) * 180 / System.Math.PI);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public class HideInInspector : System.Attribute
    {
    }

    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adding a Transform (such as a RectTransform) replaces the object's transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every MonoBehaviour of an active
        /// object; behaviours without it are skipped.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf)
                return;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                if (method != null)
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null,
                        method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Position and facing in world space. Children keep their place relative to their parent:
    /// moving or turning a transform carries its children along.
    /// </summary>
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Vector3 worldPosition;

        public Vector3 right { get; private set; } = new Vector3(1, 0, 0);
        public Vector3 up { get; private set; } = Vector3.up;
        public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);

        public Vector3 position
        {
            get { return worldPosition; }
            set { Place(value, right, up, forward); }
        }

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Turns the forward axis toward worldPosition, keeping the up axis toward world up.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 newForward = (worldPosition - this.worldPosition).normalized;
            Vector3 newRight = Vector3.Cross(Vector3.up, newForward).normalized;
            Place(this.worldPosition, newRight, Vector3.Cross(newForward, newRight), newForward);
        }

        private void Place(Vector3 newPosition, Vector3 newRight, Vector3 newUp, Vector3 newForward)
        {
            foreach (Transform child in children)
            {
                child.Place(newPosition + Carry(child.worldPosition - worldPosition, newRight, newUp, newForward),
                    Carry(child.right, newRight, newUp, newForward),
                    Carry(child.up, newRight, newUp, newForward),
                    Carry(child.forward, newRight, newUp, newForward));
            }
            worldPosition = newPosition;
            right = newRight;
            up = newUp;
            forward = newForward;
        }

        /// <summary>
        /// Takes a direction given in this transform's current axes over to the new axes.
        /// </summary>
        private Vector3 Carry(Vector3 direction, Vector3 newRight, Vector3 newUp, Vector3 newForward)
        {
            return newRight * Vector3.Dot(direction, right) + newUp * Vector3.Dot(direction, up)
                + newForward * Vector3.Dot(direction, forward);
        }
    }

    public class RectTransform : Transform
    {
    }

    /// <summary>
    /// A perspective camera looking along its transform's forward axis.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;

        /// <summary>
        /// Pixels from the bottom left of the screen; z is the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            float depth = Vector3.Dot(offset, transform.forward);
            float scale = pixelHeight / 2f / (float)System.Math.Tan(fieldOfView * System.Math.PI / 360) / depth;
            return new Vector3(pixelWidth / 2f + Vector3.Dot(offset, transform.right) * scale,
                pixelHeight / 2f + Vector3.Dot(offset, transform.up) * scale, depth);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
}
