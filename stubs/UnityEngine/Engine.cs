// Stand-in for the Unity engine's player loop: the scene's objects, one frame at a time, the mouse
// messages, trigger contacts between boxes, deferred Destroy and scene loading. No renderer and no
// physics: the start (example/) calls RunFrame and reads the objects back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int sceneToLoad = -1;
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        private static GameObject hovered, pressed;

        /// <summary>Registers the code that builds a scene, and builds it now.</summary>
        public static void LoadScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
            roots.Clear();
            contacts.Clear();
            hovered = pressed = null;
            build();
        }

        /// <summary>The active objects, parents before their children.</summary>
        internal static IEnumerable<GameObject> ActiveObjects()
        {
            Stack<GameObject> open = new Stack<GameObject>(roots.AsEnumerable().Reverse());
            while (open.Count > 0)
            {
                GameObject go = open.Pop();
                if (!go.activeSelf)
                {
                    continue;
                }
                yield return go;
                for (int i = go.transform.childCount - 1; i >= 0; i--)
                {
                    open.Push(go.transform.GetChild(i).gameObject);
                }
            }
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            SendMouse();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && b.enabled))
            {
                behaviour.Send("Update");
            }
            SendTriggers();
            foreach (GameObject go in destroyed)
            {
                go.transform.parent = null;
                roots.Remove(go);
            }
            destroyed.Clear();
            Input.heldLastFrame = Input.held;
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                LoadScene(index, scenes[index]);
            }
        }

        private static BoxCollider2D[] Boxes()
        {
            return Object.FindObjectsOfType<BoxCollider2D>().Where(box => box.enabled).ToArray();
        }

        private static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Send(message, args);
            }
        }

        /// <summary>The topmost box under the mouse gets the mouse messages.</summary>
        private static void SendMouse()
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // This stub picks the topmost box by the SpriteRenderer's sortingOrder, where Unity
            // picks it by a physics raycast from the camera.
            GameObject hit = Boxes().Where(box => box.Overlaps(point, new Vector2(0f, 0f)))
                .OrderByDescending(box => box.GetComponent<SpriteRenderer>()?.sortingOrder ?? 0)
                .FirstOrDefault()?.gameObject;
            if (hovered != null && hovered != hit)
            {
                SendAll(hovered, "OnMouseExit");
            }
            hovered = hit;
            if (hit != null)
            {
                SendAll(hit, "OnMouseOver");
                if (Input.GetMouseButtonDown(0))
                {
                    pressed = hit;
                    SendAll(hit, "OnMouseDown");
                }
            }
            if (!Input.held && pressed != null)
            {
                SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        /// <summary>Both objects get OnTriggerEnter2D on the frame their boxes begin to overlap.</summary>
        private static void SendTriggers()
        {
            BoxCollider2D[] boxes = Boxes();
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (BoxCollider2D a in boxes)
            {
                foreach (BoxCollider2D b in boxes.Where(b => b != a && a.Overlaps(b.transform.position, b.size)))
                {
                    touching.Add((a, b));
                    if (!contacts.Contains((a, b)))
                    {
                        // Unlike Unity, neither object needs a Rigidbody2D for the trigger message
                        // to be sent.
                        SendAll(a.gameObject, "OnTriggerEnter2D", b);
                    }
                }
            }
            contacts.Clear();
            contacts.UnionWith(touching);
        }
    }
}
