// Part of the plain stand-in for the Unity engine: touches, the on-screen keyboard, the event system and the clock, fed by EngineHost.

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch? current;
        public static int touchCount => current == null ? 0 : 1;
        /// <summary>
        /// The index is ignored here. Unity reads touch number index, but this stub holds at most
        /// one touch.
        /// </summary>
        public static Touch GetTouch(int index) => current.Value;
    }

    public enum TouchScreenKeyboardType { Default, NumberPad = 4 }

    public class TouchScreenKeyboard
    {
        public string text;
        public bool done;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default)
            => EngineHost.Keyboard = new TouchScreenKeyboard { text = text };
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; } = new EventSystem();
        public bool IsPointerOverGameObject() => false;
    }
}
