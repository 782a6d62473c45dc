// Part of the plain stand-in for the Unity engine: Resources from a folder, PlayerPrefs and Application in a data folder, Debug, SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        static readonly string[] images = { ".png" }, texts = { ".txt" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            // The first of name.png and name.txt that exists wins whatever T is, so loading a
            // TextAsset beside a same-named PNG gives null; Unity picks the asset of type T.
            string file = images.Concat(texts).Select(e => Path.Combine(EngineHost.ResourcesPath, path + e)).FirstOrDefault(File.Exists);
            return file == null ? null : Get(file) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(EngineHost.ResourcesPath, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Where(f => images.Concat(texts).Contains(Path.GetExtension(f).ToLowerInvariant()))
                .Select(Get).OfType<T>().ToArray();
        }

        // One object per file: a Sprite (with its Texture2D) for a PNG, a TextAsset for a .txt.
        static Object Get(string file)
        {
            if (cache.TryGetValue(file, out var o)) return o;
            string name = Path.GetFileNameWithoutExtension(file);
            if (texts.Contains(Path.GetExtension(file).ToLowerInvariant()))
                o = new TextAsset { name = name, text = File.ReadAllText(file) };
            else
            {
                // Width and height from the PNG header.
                byte[] d = File.ReadAllBytes(file);
                int w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19], h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
                o = new Sprite { name = name, texture = new Texture2D { name = name, width = w, height = h }, rect = new Rect(0, 0, w, h) };
            }
            return cache[file] = o;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string loadedFrom;
        static string File_ => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != EngineHost.DataPath)
                {
                    loadedFrom = EngineHost.DataPath;
                    prefs = File.Exists(File_) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString();
            // Writes the whole file on every set; Unity keeps prefs in memory until Save or quit.
            File.WriteAllText(File_, JsonSerializer.Serialize(prefs));
        }
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(EngineHost.DataPath).FullName;
        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("ERROR " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("EXCEPTION " + exception);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
