// Stand-in for the Unity engine: the members this game calls, driven by the console host (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject _gameObject)
            {
                GameObject.scene.Remove(_gameObject);
                foreach (GameObject _child in GameObject.scene.Where(g => g.transform.parent == _gameObject.transform).ToList())
                {
                    Destroy(_child);
                }
            }
        }
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public class MonoBehaviour : Object
    {
        internal bool started;
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        public GameObject gameObject => this;
        public GameObject(string name) : this(name, true)
        {
        }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            if (inScene)
            {
                scene.Add(this);
            }
        }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T _component = new T { gameObject = this };
            components.Add(_component);
            typeof(T).GetMethod("Awake", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)?.Invoke(_component, null);
            return _component;
        }
        public T GetComponent<T>() where T : MonoBehaviour => components.OfType<T>().FirstOrDefault();
        public static GameObject Instantiate(GameObject original) => new GameObject(original.name + "(Clone)") { tag = original.tag };
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeSelf).ToArray();
    }

    public class Transform
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        public virtual Vector3 position => parent == null ? localPosition : parent.position + localPosition;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public override string ToString() => "#" + string.Concat(new[] { r, g, b }.Select(c => ((int)Math.Round(c * 255)).ToString("X2")));
    }

    public static class ColorUtility
    {
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = Color.white;
            if (htmlString.Length != 7 || !int.TryParse(htmlString.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out int _rgb))
            {
                return false;
            }
            color = new Color((_rgb >> 16) / 255f, (_rgb >> 8 & 255) / 255f, (_rgb & 255) / 255f);
            return true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        const string File_Name = "PlayerPrefs.txt";
        static Dictionary<string, int> _values;
        static Dictionary<string, int> values => _values ??= File.Exists(File_Name)
            ? File.ReadAllLines(File_Name).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => int.Parse(l.Split('=')[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int _value) ? _value : 0;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(File_Name, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Time
    {
        public static float deltaTime => 1 / 60f;
    }

    public enum KeyCode
    {
        G,
        L
    }

    public static class Input
    {
        internal static KeyCode? keyDown;
        internal static bool mouse, mouseUp;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetMouseButton(int button) => mouse;
        public static bool GetMouseButtonUp(int button) => mouseUp;
    }

    public static class Random
    {
        static System.Random _random = new System.Random();
        public static int Range(int min, int max) => _random.Next(min, max);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public string name;
    }

    // A device: logs what it would play.
    public class AudioSource : MonoBehaviour
    {
        public bool isPlaying;
        public void Play()
        {
            isPlaying = true;
            Debug.Log("[audio] music on");
        }
        public void Stop()
        {
            isPlaying = false;
            Debug.Log("[audio] music off");
        }
        public void PlayOneShot(AudioClip clip) => Debug.Log("[audio] sound " + clip.name);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string _folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string _file = Directory.Exists(_folder) ? Directory.GetFiles(_folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (_file == null)
            {
                return null;
            }
            Object _asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(_file) }
                : typeof(T) == typeof(GameObject) ? new GameObject(Path.GetFileName(path), false)
                : new AudioClip { name = path };
            return (T)_asset;
        }
    }
}
