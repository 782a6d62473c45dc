// Part of the plain stand-in for the Unity engine: the host's side, which builds the scene, runs frames and feeds input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static string DataPath = "save";
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool Loading;
        public static event Action<float> Tick;
        public static TouchScreenKeyboard Keyboard;
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<Exception> Errors = new List<Exception>(); // exceptions thrown by script messages (logged, the frame goes on)
        static Touch? pending;
        static Vector2 lift;

        // Forgets the scene, so that the host can build a new one in the same process.
        public static void Reset()
        {
            Objects.Clear(); Errors.Clear(); Keyboard = null; pending = null; Time.time = 0;
        }

        public static void Boot()
        {
            Loading = false;
            var all = Behaviours();
            foreach (var mb in all)
                if (!mb.awoken && mb.gameObject.activeInHierarchy) { mb.awoken = true; Messages.Send(mb, "Awake"); }
            foreach (var mb in all) Messages.Refresh(mb);
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Input.current = pending;
            // A finger that landed lifts off on the next frame, where Touch said (a swipe) or at the same spot.
            pending = pending?.phase == TouchPhase.Began ? new Touch { position = lift, phase = TouchPhase.Ended } : null;
            var all = Behaviours();
            foreach (var mb in all)
                if (mb.live && !mb.started) { mb.started = true; Messages.Send(mb, "Start"); }
            foreach (var mb in all) if (mb.live && mb.started) Messages.Send(mb, "Update");
            foreach (var mb in all) if (mb.live && mb.started) Messages.Send(mb, "FixedUpdate");
            Tick?.Invoke(dt);
            Input.current = null;
        }

        // Every script, in the creation order of the objects (a snapshot).
        static MonoBehaviour[] Behaviours() => Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        public static void Touch(Vector2 screenPosition, Vector2? liftAt = null)
        {
            pending = new Touch { position = screenPosition, phase = TouchPhase.Began };
            lift = liftAt ?? screenPosition;
        }
    }
}
