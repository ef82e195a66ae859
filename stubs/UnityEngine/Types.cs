// Stand-in for the Unity engine's value types, components, input and scene loading, with only the
// members that the scripts in src/ and the start call. Nothing is rendered: sprites are blank
// placeholders with a name, and colliders are plain boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>A blank placeholder image with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public int sortingOrder;
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>A box centred on its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(Vector3 point, Vector2 other)
        {
            Vector3 centre = transform.position;
            return System.Math.Abs(point.x - centre.x) * 2 <= size.x + other.x && System.Math.Abs(point.y - centre.y) * 2 <= size.y + other.y;
        }
    }

    /// <summary>Plays nothing: it records the triggers set on it so that they can be read back.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name))
            {
                triggers.Add(name);
            }
        }
    }

    /// <summary>Screen and world points are the same here.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>()[0];

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>The start moves the mouse and holds or releases the left button between frames.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; private set; }
        internal static bool held, heldLastFrame;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !heldLastFrame;
        }

        public static void MoveMouse(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0f);
        }

        public static void SetLeftButton(bool down)
        {
            held = down;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every object goes and the scene's builder runs again.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
