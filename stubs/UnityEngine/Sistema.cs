// Stand-in for the Unity engine's platform side (not the engine itself): the phone's screen,
// input, application and PlayerPrefs, and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public enum RuntimePlatform { Android }

    public enum KeyCode { Escape }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Application {
        public static string dataPath, persistentDataPath;
        public static int targetFrameRate;

        /// <summary>
        /// Always Android, whatever machine runs it.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void OpenURL(string url) {
            Console.WriteLine("[OpenURL] " + url);
        }

        public static void Quit() {
            Console.WriteLine("[Quit]");
            Motor.terminado = true;
        }
    }

    public static class Screen {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static int sleepTimeout;

        public static void SetResolution(int width, int height, bool fullscreen) {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>
    /// The host presses keys (for the next frame) and moves the finger.
    /// </summary>
    public static class Input {
        internal static HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) {
            return teclas.Contains(key);
        }

        public static void Premir(KeyCode key) {
            teclas.Add(key);
        }
    }

    /// <summary>
    /// Kept in Application.persistentDataPath/PlayerPrefs.txt, one line a key:
    /// type (int, float or string), key and value, separated by tabs.
    /// </summary>
    public static class PlayerPrefs {
        private static Dictionary<string, object> valores = new Dictionary<string, object>();

        private static string Ficheiro { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Carregar() {
            valores.Clear();
            if (!File.Exists(Ficheiro)) return;
            foreach (string[] p in File.ReadAllLines(Ficheiro).Select(l => l.Split('\t')).Where(p => p.Length == 3)) {
                valores[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            }
        }

        private static void Guardar(string key, object value) {
            valores[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            // Every Set rewrites the file at once; Unity keeps changes in memory until Save or
            // quit.
            File.WriteAllLines(Ficheiro, valores.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        private static T Ler<T>(string key, T omissao) {
            return valores.TryGetValue(key, out object v) && v is T t ? t : omissao;
        }

        public static int GetInt(string key) {
            return Ler(key, 0);
        }

        public static float GetFloat(string key) {
            return Ler(key, 0f);
        }

        public static string GetString(string key) {
            return Ler(key, "");
        }

        public static void SetInt(string key, int value) {
            Guardar(key, value);
        }

        public static void SetString(string key, string value) {
            Guardar(key, value);
        }

        public static bool HasKey(string key) {
            return valores.ContainsKey(key);
        }
    }
}
