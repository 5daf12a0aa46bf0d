// Stand-in for UnityEngine (Unity's engine API): Resources (assets from the Resources folder beside the app),
// TextAsset, AudioClip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] bytes;
        public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public class AudioClip : Object
    {
    }

    // AppContext.BaseDirectory/Resources/<path>.<ext>; each asset is made once.
    public static class Resources
    {
        static readonly string[] order = { ".prefab", ".csv", ".wav" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        internal static Object Load(string path, Type type)
        {
            bool component = typeof(Component).IsAssignableFrom(type);
            foreach (string file in Files(path))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                Type yields = ext == ".prefab" ? typeof(GameObject)
                    : ext == ".wav" ? typeof(AudioClip) : typeof(TextAsset);
                if (!type.IsAssignableFrom(yields) && !(ext == ".prefab" && component))
                {
                    continue;
                }
                if (!cache.TryGetValue(file, out Object asset) || Object.IsNull(asset))
                {
                    cache[file] = asset = Make(file, ext);
                }
                if (type.IsInstanceOfType(asset))
                {
                    return asset;
                }
                if (asset is GameObject go && component)
                {
                    return go.GetComponent(type);
                }
            }
            return null;
        }

        // While it is still being wired (it may refer to itself).
        internal static void Remember(string file, Object asset) => cache[file] = asset;

        // In the order of `order`.
        static IEnumerable<string> Files(string path) => order
            .Select(ext => Path.Combine(AppContext.BaseDirectory, "Resources", path.Trim('/') + ext))
            .Where(File.Exists);

        static Object Make(string file, string ext)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            byte[] b = File.ReadAllBytes(file);
            if (ext == ".prefab")
            {
                try
                {
                    return Prefab.FromJson(Encoding.UTF8.GetString(b), file);
                }
                catch (System.Text.Json.JsonException e)
                {
                    Debug.LogError(file + ": " + e.Message);
                    return null;
                }
            }
            if (ext == ".wav")
            {
                // A .wav file gives an AudioClip that has only a name; no samples are read, unlike
                // Unity, whose clip holds the audio data.
                return new AudioClip { name = name };
            }
            return new TextAsset { name = name, bytes = b };
        }
    }
}
