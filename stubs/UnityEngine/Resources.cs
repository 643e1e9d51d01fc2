// Stand-in for UnityEngine.Resources and the asset types it loads from the Resources folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds; the blank placeholder clips last none.</summary>
        public float length { get { return 0f; } }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture { }

    public class Material : Object { }

    public class TextAsset : Object
    {
        public string text = "";
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        /// <summary>
        /// Resources/path.prefab gives a GameObject template, .wav/.ogg an AudioClip, .png a Texture2D,
        /// .txt/.sql a TextAsset; a path with no file gives null.
        /// </summary>
        public static Object Load(string path)
        {
            Object obj;
            if (s_Cache.TryGetValue(path, out obj)) return obj;
            string file = Path.Combine(Engine.ResourcesPath, path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".prefab")) obj = PrefabLoader.Load(file + ".prefab");
            else if (File.Exists(file + ".wav") || File.Exists(file + ".ogg")) obj = new AudioClip();
            else if (File.Exists(file + ".png")) obj = new Texture2D();
            else if (File.Exists(file + ".txt")) obj = new TextAsset { text = File.ReadAllText(file + ".txt") };
            else if (File.Exists(file + ".sql")) obj = new TextAsset { text = File.ReadAllText(file + ".sql") };
            if (obj == null) return null;
            if (!(obj is GameObject)) obj.name = name;
            s_Cache[path] = obj;
            return obj;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static void UnloadUnusedAssets() { }

        public static void UnloadAsset(Object assetToUnload) { }

        internal static void Reset() { s_Cache.Clear(); }
    }
}
