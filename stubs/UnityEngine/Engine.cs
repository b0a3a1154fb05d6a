// Stand-in for the Unity player's loop: scenes, frames, coroutines, input from the host and a text screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool hasQuit;
        internal static bool playing;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string sceneToLoad;
        static List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
        static Button pressed;

        /// <summary>
        /// Unlike Unity, where the event system delivers clicks during its own Update, a pressed
        /// button's listeners run here after Start and before every Update.
        /// </summary>
        public static void Frame()
        {
            playing = true;
            Send("Start");
            if (pressed != null)
            {
                pressed.onClick.Invoke();
                pressed = null;
                Send("Start");
            }
            Send("Update");
            Time.time += Time.deltaTime;
            foreach (var routine in waiting.Where(w => Time.time >= w.at).ToList())
            {
                waiting.Remove(routine);
                if (routine.owner)
                {
                    Resume(routine.owner, routine.routine);
                }
            }
            Input.mouseUp = Input.escape = Input.overUI = false;
            Input.touches = new Touch[0];
            objects.RemoveAll(o => o.destroyed);
            playing = false;
            if (sceneToLoad != null)
            {
                LoadScene();
            }
        }

        static void Send(string method)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                for (int j = 0; j < objects[i].components.Count; j++)
                {
                    if (objects[i].components[j] is MonoBehaviour behaviour && behaviour.started == (method == "Update") && behaviour.isActiveAndEnabled)
                    {
                        behaviour.started = true;
                        behaviour.Send(method);
                    }
                }
            }
        }

        static void LoadScene()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
            }
            objects.Clear();
            waiting.Clear();
            string name = sceneToLoad;
            sceneToLoad = null;
            playing = true;
            // An unknown scene name throws KeyNotFoundException here, while Unity logs an error
            // and keeps the current scene.
            scenes[name]();
            Frame();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static void Pointer(bool overUI)
        {
            Input.overUI = overUI;
            if (SystemInfo.deviceType == DeviceType.Handheld)
            {
                Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
            }
            else
            {
                Input.mouseUp = true;
            }
        }

        public static void Click()
        {
            Pointer(false);
            Frame();
        }

        public static void Press(string path)
        {
            GameObject target = GameObject.Find(path) ?? GameObject.Find(path, true);
            Button button = target ? target.GetComponent<Button>() : null;
            if (button == null)
            {
                Console.WriteLine("Nothing to press at " + path);
            }
            else if (!target.activeInHierarchy || !button.enabled)
            {
                Console.WriteLine(path + " can't be pressed now");
            }
            else
            {
                EventSystem.current.currentSelectedGameObject = target;
                pressed = button;
                Pointer(true);
            }
            Frame();
        }

        public static void Escape()
        {
            Input.escape = true;
            Frame();
        }

        public static void Wait(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0; i--)
            {
                Frame();
            }
        }

        static void Screen()
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null))
            {
                Show(root.transform, "");
            }
        }

        static void Show(Transform transform, string indent)
        {
            if (transform.gameObject.activeSelf)
            {
                Console.WriteLine(indent + transform.gameObject.name + string.Concat(transform.gameObject.components.Select(c => c.Show()).Where(s => s != null).Select(s => " " + s)));
                foreach (Transform child in transform.children)
                {
                    Show(child, indent + "  ");
                }
            }
        }

        public static void Run(TextReader input)
        {
            string line;
            while (!hasQuit && (line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                string argument = words.Length > 1 ? words[1] : null;
                if (words[0] == "click" && (argument == null || int.TryParse(argument, out _)))
                {
                    for (int i = 0; i < (argument == null ? 1 : int.Parse(argument)); i++)
                    {
                        Click();
                    }
                }
                else if (words[0] == "press" && argument != null)
                {
                    Press(argument);
                }
                else if (words[0] == "escape" && argument == null)
                {
                    Escape();
                }
                else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    Wait(seconds);
                }
                else if (words[0] == "screen" && argument == null)
                {
                    Frame();
                    Screen();
                }
                else if (words[0] != "")
                {
                    Console.WriteLine("Unknown command: " + line);
                    Frame();
                }
            }
        }
    }
}
