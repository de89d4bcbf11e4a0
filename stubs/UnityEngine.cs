// Stand-in for the Unity engine: the members this game calls, driven by the console host (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    /// <summary>
    /// Acts at once here and only flags the object, removing a GameObject and its children from the
    /// scene, whereas Unity destroys objects at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        if (obj is GameObject _gameObject && GameObject.scene.Remove(_gameObject))
        {
            GameObject.scene.Where(g => g.transform.parent == _gameObject.transform).ToList().ForEach(Destroy);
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
    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }
    /// <summary>
    /// Only this object's flag changes, and Frame checks activeSelf alone, so children of an
    /// inactive object keep updating, unlike Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        T _component = new T { gameObject = this };
        components.Add(_component);
        // Only a non-public Awake declared on T is called, whereas Unity calls Awake whatever its
        // access.
        typeof(T).GetMethod("Awake", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(_component, null);
        return _component;
    }
    /// <summary>
    /// Returns an empty object with the clone's name, whereas Unity copies the components and
    /// children too.
    /// </summary>
    public static GameObject Instantiate(GameObject original) => new GameObject(original.name + "(Clone)");
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag).ToArray();
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
    public virtual Vector3 position => parent == null ? localPosition : parent.position + localPosition;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}

public record struct Color(float r, float g, float b)
{
    public static Color white => new Color(1, 1, 1);
    public static Color black => new Color(0, 0, 0);
    public override string ToString() => "#" + string.Concat(new[] { r, g, b }.Select(c => ((int)Math.Round(c * 255)).ToString("X2")));
}

public static class ColorUtility
{
    public static bool TryParseHtmlString(string htmlString, out Color color)
    {
        int _rgb = Convert.ToInt32(htmlString.Substring(1), 16);
        color = new Color((_rgb >> 16) / 255f, (_rgb >> 8 & 255) / 255f, (_rgb & 255) / 255f);
        return true;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Kept in PlayerPrefs.txt in the working folder, one key=value a line.
public static class PlayerPrefs
{
    static Dictionary<string, int> _values = File.Exists("PlayerPrefs.txt")
        ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new Dictionary<string, int>();
    public static int GetInt(string key) => _values.GetValueOrDefault(key);
    public static bool HasKey(string key) => _values.ContainsKey(key);
    public static void SetInt(string key, int value)
    {
        _values[key] = value;
        File.WriteAllLines("PlayerPrefs.txt", _values.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Time
{
    /// <summary>
    /// Fixed at 1/60 second, whereas Unity reports each frame's real duration.
    /// </summary>
    public static float deltaTime => 1 / 60f;
}

public enum KeyCode { G, L }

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
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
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
    public void Play() => OnLog(isPlaying = true);
    public void Stop() => OnLog(isPlaying = false);
    void OnLog(bool isOn) => Debug.Log("[audio] music " + (isOn ? "on" : "off"));
    public void PlayOneShot(AudioClip clip) => Debug.Log("[audio] sound " + clip.name);
}

public static class Resources
{
    // Finds Resources/<path>.<any extension> beside the program; a prefab loads as an object outside the scene.
    public static T Load<T>(string path) where T : Object
    {
        string _file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*").FirstOrDefault();
        if (_file == null)
        {
            return null;
        }
        Object _asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(_file) }
            : typeof(T) == typeof(GameObject) ? new GameObject(Path.GetFileName(path))
            : new AudioClip { name = path };
        GameObject.scene.Remove(_asset as GameObject);
        return (T)_asset;
    }
}
