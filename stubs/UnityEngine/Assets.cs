// Stand-in for UnityEngine's assets: Resources (a ScriptableObject asset is a JSON file under Resources/, an audio
// clip is any file under it), JsonUtility, Sprite, Texture2D (bytes kept as they are, no image decoding),
// AudioClip, AudioSource, Collider, and WWW (a real fetch: http(s) through HttpClient, file:// from disk).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, object> loaded = new Dictionary<string, object>();
        static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                string file = Path.Combine(Folder, path + ".json");
                asset = File.Exists(file) ? JsonUtility.FromJson<T>(File.ReadAllText(file)) : null;
                if (asset is Object named)
                {
                    named.name = Path.GetFileName(path);
                }
                loaded[path] = asset;
            }
            return asset as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object, new() =>
            Directory.GetFiles(Path.Combine(Folder, path)).Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();

        /// <summary>Forgets loaded assets, so the next Load reads them afresh, as a new launch of the player would.</summary>
        public static void UnloadUnusedAssets() => loaded.Clear();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Texture : Object { }

    public enum TextureFormat { RGBA32 }

    public class Texture2D : Texture
    {
        byte[] data = new byte[0];

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = false) { }

        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            return true;
        }

        public byte[] EncodeToPNG() => data;
        public byte[] EncodeToJPG() => data;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
    }

    public class Collider : Component { }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public WWW(string url)
        {
            this.url = url;
            try
            {
                var uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string url { get; }
        public string error { get; }
        public byte[] bytes { get; private set; }
        public bool isDone => true;
        public override bool keepWaiting => false;

        /// <summary>Lets go of the downloaded bytes.</summary>
        public void Dispose() => bytes = null;

        public Texture2D texture
        {
            get
            {
                var texture = new Texture2D(2, 2);
                texture.LoadImage(bytes);
                return texture;
            }
        }
    }
}
