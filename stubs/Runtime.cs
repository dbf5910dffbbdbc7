// Stand-in for the Unity engine, not Unity itself: the application, time, input, preferences,
// log and screenshot services that the scripts call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Unknown }

    public static class Application
    {
        public static int targetFrameRate;
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Painter");

        // The host and tests may point it elsewhere.
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentCulture;
                if (culture.TwoLetterISOLanguageName == "zh")
                    return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK")
                        ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                // Any culture but Chinese or English gives Unknown here, unlike Unity, which names
                // many more languages.
                return culture.TwoLetterISOLanguageName == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        public static void Quit() { Engine.quit = true; }
    }

    // Kept as key=value lines in a file in persistentDataPath.
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, string>();
            return File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Time
    {
        internal static double now;
        static Stopwatch clock = Stopwatch.StartNew();
        /// <summary>
        /// Moved only by Engine.Frame, in fixed steps of one frame at targetFrameRate or 60, unlike
        /// Unity's Time.time, which follows the real length of each frame.
        /// </summary>
        public static float time { get { return (float)now; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here, unlike Unity's Screen, which reports the real display size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    // Written at the end of the frame as a blank PNG of the screen's size: there is no renderer.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) { Engine.screenshots.Add(filename); }
    }

    public struct Touch
    {
        public int fingerId;
    }

    // One finger, put down, moved and lifted by the host; down and up last one frame.
    public static class Input
    {
        internal static bool held, down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return held || up ? 1 : 0; } }
        /// <summary>
        /// The Touch carries only the finger id asked for, with no position or phase, unlike
        /// Unity's Touch.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { fingerId = index }; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    static class Png
    {
        // White, 8-bit grey.
        internal static byte[] Blank(int width, int height)
        {
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                byte[] row = Enumerable.Repeat((byte)255, width + 1).ToArray();
                row[0] = 0;
                for (int y = 0; y < height; y++) z.Write(row);
            }
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            byte[] number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }
}
