// Stand-in for Unity's assets and Resources: the placeholders under Assets/Resources are loaded by
// path without extension (.wav an AudioClip, .png a Texture2D or a Sprite, .controller a
// RuntimeAnimatorController), each named after its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public sealed class Texture2D : Texture
    {
        /// <summary>The placeholders hold no pixels: every pixel reads as transparent.</summary>
        public Color GetPixel(int x, int y)
        {
            return new Color(0, 0, 0, 0);
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // Rect and pivot are ignored here: the sprite always covers the whole texture and
            // takes the texture's name, while Unity's Sprite.Create cuts the sprite out of the
            // given rect around the given pivot.
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public static class Resources
    {
        static string root;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>The Assets/Resources folder: found above the working folder or the program's.</summary>
        public static string Root
        {
            get { return root ?? (root = FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory)); }
            set { root = value; }
        }

        static string FindRoot(string from)
        {
            for (var dir = new DirectoryInfo(from); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "Assets", "Resources");
                if (Directory.Exists(candidate))
                    return candidate;
            }
            return null;
        }

        internal static void ClearCache()
        {
            cache.Clear();
        }

        /// <summary>The file for a path without extension, or null.</summary>
        internal static string FileOf(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
                return null;
            string name = Path.GetFileName(full);
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = FileOf(path);
            if (file == null)
                return null;
            bool wantsSprite = systemTypeInstance == typeof(Sprite);
            string key = file + (wantsSprite ? "#sprite" : "");
            if (!cache.TryGetValue(key, out Object asset))
            {
                asset = Read(file, wantsSprite);
                if (asset != null)
                    cache[key] = asset;
            }
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        static Object Read(string file, bool wantsSprite)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            byte[] bytes = File.ReadAllBytes(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".wav":
                    return new AudioClip { name = name, length = WavLength(bytes) };
                case ".png":
                    var texture = new Texture2D { name = name };
                    if (bytes.Length >= 24)
                    {
                        texture.width = BigEndian(bytes, 16);
                        texture.height = BigEndian(bytes, 20);
                    }
                    return wantsSprite ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)) : (Object)texture;
                case ".controller":
                    return new RuntimeAnimatorController { name = name };
                default:
                    return null;
            }
        }

        static int BigEndian(byte[] b, int at)
        {
            return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
        }

        /// <summary>Seconds of sound in a PCM WAV file: data bytes over bytes per second; 0 for an empty file.</summary>
        static float WavLength(byte[] b)
        {
            if (b.Length < 44)
                return 0;
            int byteRate = BitConverter.ToInt32(b, 28);
            int dataSize = BitConverter.ToInt32(b, 40);
            return byteRate > 0 ? (float)dataSize / byteRate : 0;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            if (type == typeof(GameObject))
                return Engine.AllObjects().Cast<Object>().ToArray();
            // Only the objects the engine holds and their components are searched here, unlike
            // Unity, whose FindObjectsOfTypeAll also returns loaded assets such as textures and
            // clips; the assets in this stub's cache are never returned.
            return Engine.AllObjects().SelectMany(g => g.components).Where(type.IsInstanceOfType).Cast<Object>().ToArray();
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>Unity's assertions; the scripts import the namespace and call none of it.</summary>
    public static class Assert
    {
    }
}

namespace UnityEngine.Windows
{
    /// <summary>Unity's Windows helpers; the scripts import the namespace and call none of it.</summary>
    public static class Crypto
    {
    }
}
