// Stand-in for the Unity player: runs the frames and turns typed commands into touches, keys and battle reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FairyGUI;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        Frame();
        for (string _line; (_line = Console.ReadLine()) != null;)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + _line);
            }
            string[] _args = _line.Trim().Split(' ', 2);
            string _arg = _args.Length > 1 ? _args[1] : "0";
            int _frames = _args[0] == "wait" ? Seconds(_arg) : 1;
            try
            {
                Input.mouse = _args[0] == "tap" || _args[0] == "hold";
                for (int i = _args[0] == "hold" ? Seconds(_arg) : Input.mouse ? 1 : 0; i > 0; i--)
                {
                    Frame();
                }
                Input.mouseUp = Input.mouse;
                Input.mouse = false;
                Input.keyDown = _args[0] == "key" && Enum.TryParse(_arg, out KeyCode _key) ? _key : null;
                switch (_args[0])
                {
                    case "show": OnShow(); break;
                    case "click": OnClick(_arg); break;
                    case "gold": EnemyPos.Instance.reward_gold += int.Parse(_arg); break;
                    case "die": MyPlayerTuoLuo.Instance.OnPlayerDie(); break;
                    case "win": EnemyPos.Instance.OnGameWin(); break;
                }
                for (; _frames > 0; _frames--)
                {
                    Frame();
                    Input.mouseUp = false;
                    Input.keyDown = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }
    static int Seconds(string text) => (int)(float.Parse(text) * 60);
    // As Unity does: Start once, then Update of every MonoBehaviour; then the UI's tweens and OnUpdate.
    static void Frame()
    {
        foreach (MonoBehaviour _behaviour in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList())
        {
            if (!_behaviour.started)
            {
                _behaviour.started = true;
                Call(_behaviour, "Start");
            }
            Call(_behaviour, "Update");
        }
        GTween.Tick(Time.deltaTime);
        Window.shown.ToList().ForEach(w => w.Tick());
    }
    /// <summary>
    /// Only non-public Start and Update are found, so a public one is never called, while Unity
    /// calls them whatever their access.
    /// </summary>
    static void Call(MonoBehaviour behaviour, string method) => behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    static void OnShow()
    {
        foreach (Window _window in Window.shown)
        {
            Console.WriteLine("[" + _window.contentPane.name + "]" + _window.contentPane.Describe());
            foreach ((string _path, GObject _object) in Walk(_window.contentPane, ""))
            {
                Console.WriteLine(_path + _object.Describe());
            }
        }
        Console.WriteLine("scene: " + string.Join(", ", GameObject.scene.Where(g => g.activeSelf).Select(g => g.name)));
    }
    // Every visible object under com with its dotted path of names.
    static IEnumerable<(string, GObject)> Walk(GComponent com, string path)
    {
        foreach (GObject _child in com.children.Where(c => c.visible))
        {
            yield return (path + _child.name, _child);
            foreach ((string, GObject) _item in _child is GComponent _com ? Walk(_com, path + _child.name + ".") : [])
            {
                yield return _item;
            }
        }
    }
    // The first object in the top-most window whose path ends with the given names.
    static void OnClick(string path)
    {
        GObject _object = Window.shown.AsEnumerable().Reverse().SelectMany(w => Walk(w, ".")).FirstOrDefault(p => p.Item1.EndsWith("." + path)).Item2;
        if (_object is GButton _button && _button.checkMode)
        {
            _button.selected = !_button.selected;
            _button.onChanged.Call();
        }
        (_object ?? throw new Exception("nothing to click: " + path)).onClick.Call();
    }
}
