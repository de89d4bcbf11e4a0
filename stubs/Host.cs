// Stand-in for the Unity player: runs the frames and turns typed commands into touches, keys and battle reports.
using System;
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
        string _line;
        while ((_line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + _line);
            }
            string[] _args = _line.Trim().Split(' ', 2);
            int _frames = 1;
            try
            {
                switch (_args[0])
                {
                    case "show": OnShow(); break;
                    case "click": OnClick(_args[1]); break;
                    case "tap":
                    case "hold":
                        Input.mouse = true;
                        for (int i = _args[0] == "tap" ? 1 : Seconds(_args[1]); i > 0; i--)
                        {
                            Frame();
                        }
                        Input.mouse = false;
                        Input.mouseUp = true;
                        break;
                    case "key": Input.keyDown = Enum.TryParse(_args[1], out KeyCode _key) ? _key : null; break;
                    case "wait": _frames = Seconds(_args[1]); break;
                    case "gold": EnemyPos.Instance.reward_gold += int.Parse(_args[1]); break;
                    case "die": MyPlayerTuoLuo.Instance.OnPlayerDie(); break;
                    case "win": EnemyPos.Instance.OnGameWin(); break;
                    default: Console.WriteLine("commands: show, click NAME, tap, hold S, key K, wait S, gold N, die, win"); break;
                }
                for (; _frames > 0; _frames--)
                {
                    Frame();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Input.mouseUp = false;
            Input.keyDown = null;
        }
    }
    static int Seconds(string text) => (int)Math.Round(float.Parse(text) * 60);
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
        foreach (Window _window in Window.shown.ToList())
        {
            _window.Tick();
        }
    }
    static void Call(MonoBehaviour behaviour, string method) => behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, null);
    static void OnShow()
    {
        foreach (Window _window in Window.shown)
        {
            Console.WriteLine("[" + _window.contentPane.name + "]" + (_window.contentPane.scaleX != 1 ? " scale=" + _window.contentPane.scaleX.ToString("0.##") : ""));
            Print(_window.contentPane, "");
        }
        Console.WriteLine("scene: " + string.Join(", ", GameObject.scene.Where(g => g.activeSelf).Select(g => g.name)));
    }
    static void Print(GComponent com, string path)
    {
        foreach (GObject _child in com.children.Where(c => c.visible))
        {
            Console.WriteLine(path + _child.name + _child.Describe());
            if (_child is GComponent _com)
            {
                Print(_com, path + _child.name + ".");
            }
        }
    }
    static void OnClick(string path)
    {
        string[] _names = path.Split('.');
        for (int i = Window.shown.Count - 1; i >= 0; i--)
        {
            GObject _object = Find(Window.shown[i], _names[0]);
            for (int j = 1; j < _names.Length && _object != null; j++)
            {
                _object = _object.asCom?.GetChild(_names[j]);
            }
            if (_object != null && _object.visible)
            {
                if (_object is GButton _button && _button.checkMode)
                {
                    _button.selected = !_button.selected;
                    _button.onChanged.Call();
                }
                _object.onClick.Call();
                return;
            }
        }
        Console.WriteLine("nothing to click: " + path);
    }
    static GObject Find(GComponent com, string name)
    {
        foreach (GObject _child in com.children.Where(c => c.visible))
        {
            GObject _found = _child.name == name ? _child : _child is GComponent _com ? Find(_com, name) : null;
            if (_found != null)
            {
                return _found;
            }
        }
        return null;
    }
}
