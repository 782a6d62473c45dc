// Part of the plain stand-in for the Unity engine: renderers, text, sprites, camera, screen, sound and particles (stored or inert).
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public bool flipX, flipY;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
        public int fontSize;
        public float characterSize = 1;
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The camera of the object tagged MainCamera, else the first camera created.
        public static Camera main
        {
            get
            {
                var cams = EngineHost.Objects.Select(o => o.GetComponent<Camera>()).Where(c => c != null).ToList();
                return cams.Find(c => c.tag == "MainCamera") ?? cams.FirstOrDefault();
            }
        }

        // screen = (world - camera position) * 100 + half the screen, in x and y; z passes through.
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 p = transform.position;
            // A fixed 100 pixels per world unit, whatever orthographicSize is; Unity scales by
            // orthographicSize and the screen height.
            return new Vector3((s.x - Screen.width / 2f) / 100 + p.x, (s.y - Screen.height / 2f) / 100 + p.y, s.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3((w.x - p.x) * 100 + Screen.width / 2f, (w.y - p.y) * 100 + Screen.height / 2f, w.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1080 by 1920 screen; Unity reports the real display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout;
    }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
        public void Stop() { }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) => this.constant = constant;
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) => this.color = color;
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }

        public struct EmissionModule { public MinMaxCurve rateOverTime { get; set; } }
        public struct MainModule { public MinMaxGradient startColor { get; set; } }

        /// <summary>
        /// Each read builds a new module, so values set on it are dropped; in Unity they change the
        /// system.
        /// </summary>
        public EmissionModule emission => new EmissionModule();
        public MainModule main => new MainModule();
    }
}
