// Stands in for the Unity engine's Application, PlayerPrefs, Resources, Texture2D, WWW and Input.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Set by the player; PlayerPrefs and the game's files live there.</summary>
        public static string persistentDataPath = "";
        /// <summary>
        /// Fixed at English, whereas Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static void LoadLevel(int index) { Engine.LoadLevel(Engine.SceneName(index)); }
        /// <summary>
        /// Only prints the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("open url " + url); }

        public static void Quit()
        {
            // Only prints and sets the flag that stops Engine.Run, whereas Unity closes the
            // player.
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath, so a restart keeps them.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string loadedFrom;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != Application.persistentDataPath)
                {
                    loadedFrom = Application.persistentDataPath;
                    prefs = File.Exists(PrefsFile)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PrefsFile))
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        static string PrefsFile { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        public static int GetInt(string key) { return int.TryParse(GetString(key), out var v) ? v : 0; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out var v) ? v : string.Empty; }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            // Writes the file on every set, whereas Unity keeps changes in memory until Save or
            // quit.
            File.WriteAllText(PrefsFile, JsonSerializer.Serialize(prefs));
        }
    }

    public class TextAsset : Object
    {
        public string text;
        public override string ToString() { return text; }
    }

    /// <summary>Reads the Resources folder copied beside the game's assembly.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (var ext in new[] { ".txt", ".json" })
                if (File.Exists(file + ext)) return new TextAsset { name = path, text = File.ReadAllText(file + ext) };
            if (!File.Exists(file + ".png")) return null;
            var tex = new Texture2D(1, 1) { name = path };
            tex.LoadImage(File.ReadAllBytes(file + ".png"));
            return tex;
        }
    }

    /// <summary>There is no renderer: a texture is its size and, once loaded, its PNG bytes.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        byte[] png;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public bool LoadImage(byte[] data)
        {
            // Accepts any 24 or more bytes and reads the size from where a PNG header keeps it,
            // decoding nothing. Unity decodes the image.
            if (data.Length < 24) return false;
            png = data;
            width = ReadInt(data, 16);
            height = ReadInt(data, 20);
            return true;
        }

        /// <summary>Captures the screen, which is blank without a renderer.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { png = null; }

        /// <summary>Has nothing to upload: there is no renderer.</summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            // Gives the last loaded bytes, or a white image of this size that is then kept,
            // whereas Unity encodes the current pixels.
            return png ?? (png = BlankPng(width, height));
        }

        static int ReadInt(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        static byte[] BlankPng(int w, int h)
        {
            var raw = new byte[(w + 1) * h];
            Array.Fill(raw, (byte)255);
            for (int row = 0; row < h; row++) raw[row * (w + 1)] = 0;
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest)) z.Write(raw);
            var header = new byte[13];
            new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 0 }.CopyTo(header, 0);
            var file = new MemoryStream();
            file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(file, "IHDR", header);
            Chunk(file, "IDAT", pixels.ToArray());
            Chunk(file, "IEND", new byte[0]);
            return file.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
            data.CopyTo(body, 4);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            crc = ~crc;
            foreach (var n in new[] { (uint)data.Length })
                s.Write(new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n });
            s.Write(body);
            s.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
        }
    }

    /// <summary>
    /// There is no network: https://host/path is read from the folder that the environment variable
    /// WEB_FOLDER names, by default the web/ folder beside the player. A missing file is an error, as an
    /// unreachable server is.
    /// </summary>
    public class WWW
    {
        public readonly string text = string.Empty;
        public readonly string error;
        readonly byte[] bytes;
        /// <summary>
        /// The file is read whole in the constructor, so this is always done, whereas Unity's WWW
        /// downloads in the background.
        /// </summary>
        public bool isDone { get { return true; } }

        public WWW(string url)
        {
            var path = Path.Combine(Environment.GetEnvironmentVariable("WEB_FOLDER") ?? Path.Combine(AppContext.BaseDirectory, "web"), new Uri(url).Host + new Uri(url).AbsolutePath.Replace('/', Path.DirectorySeparatorChar));
            if (!File.Exists(path)) { error = "Cannot resolve destination host"; return; }
            bytes = File.ReadAllBytes(path);
            text = Encoding.UTF8.GetString(bytes);
        }

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(1, 1);
                tex.LoadImage(bytes ?? new byte[0]);
                return tex;
            }
        }
    }

    /// <summary>The player sets the mouse and the keys for one frame.</summary>
    public static class Input
    {
        static bool down, up;
        static KeyCode key;
        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Ignores the button number, so all buttons share the one state SetMouse set, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetKeyDown(KeyCode code) { return key == code; }

        public static void SetMouse(bool buttonDown, bool buttonUp, Vector3 position)
        {
            down = buttonDown; up = buttonUp;
            mousePosition = position;
        }

        public static void PressKey(KeyCode code) { key = code; }

        internal static void EndFrame()
        {
            down = up = false;
            key = KeyCode.None;
        }
    }
}
