// Stand-in for Unity's UI, TextMeshPro text, event system and scene manager.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);

        internal override string Show()
        {
            return "[" + (this.sprite ? this.sprite.name : "no sprite") + " " + this.color + "]";
        }
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unlike Unity's Slider, value is never clamped, and maxValue starts at 0 rather than 1.
        /// </summary>
        public float value;
        public float maxValue;

        internal override string Show()
        {
            return "[" + this.value + "/" + this.maxValue + "]";
        }
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// Listeners added with AddListener are copied to the clone, while Unity's Instantiate
        /// keeps only persistent listeners.
        /// </summary>
        internal override Component Clone(GameObject owner)
        {
            Button copy = (Button)base.Clone(owner);
            copy.onClick = new ButtonClickedEvent();
            copy.onClick.listeners.AddRange(this.onClick.listeners);
            return copy;
        }

        internal override string Show()
        {
            return this.enabled ? "(button)" : "(button, disabled)";
        }

        public class ButtonClickedEvent
        {
            internal List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                this.listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action listener in this.listeners.ToArray())
                {
                    listener();
                }
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";

        internal override string Show()
        {
            return "\"" + this.text + "\"";
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; internal set; }

        public EventSystem()
        {
            current = this;
        }

        public bool IsPointerOverGameObject()
        {
            return Input.overUI;
        }

        /// <summary>
        /// The pointer id is ignored here.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return Input.overUI;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
