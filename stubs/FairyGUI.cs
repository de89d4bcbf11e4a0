// Stand-in for the FairyGUI UI library and its renderer: objects built from the component XML in Resources/UI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI;

public class EventListener
{
    Action _callbacks;
    public void Add(Action callback) => _callbacks += callback;
    internal void Call() => _callbacks?.Invoke();
}

public class GObject
{
    public string name;
    public bool visible = true;
    public float alpha = 1;
    public Vector3 position;
    internal float height;
    internal GComponent parent;
    public virtual string text { get; set; }
    public EventListener onClick = new EventListener();
    public GButton asButton => this as GButton;
    public GTextField asTextField => this as GTextField;
    public GImage asImage => this as GImage;
    public GLoader asLoader => this as GLoader;
    public GGraph asGraph => this as GGraph;
    public GComponent asCom => this as GComponent;
    public GList asList => this as GList;
    internal Vector3 stagePosition => parent == null ? position : parent.stagePosition + position;
    protected virtual void OnUpdate()
    {
    }
    internal void Tick()
    {
        OnUpdate();
        (this as GComponent)?.children.Where(c => c.visible).ToList().ForEach(c => c.Tick());
    }
    public virtual void Dispose()
    {
    }
    internal virtual string Describe() => "";
}

public class GTextField : GObject
{
    internal override string Describe() => string.IsNullOrEmpty(text) ? "" : ": " + text.Replace("\n", "\\n");
}

public class GImage : GObject
{
    public Color color = Color.white;
    public float fillAmount = 1;
    internal override string Describe() => (fillAmount != 1 ? " fill=" + fillAmount.ToString("0.##") : "") + (color != Color.white ? " color=" + color : "");
}

public class GLoader : GObject
{
    public string url;
    public Color color = Color.white;
    internal override string Describe() => (url == null ? "" : " url=" + url) + (color != Color.white ? " color=" + color : "");
}

public class GoWrapper
{
    internal GObject owner;
    GameObject _target;
    public bool supportStencil;
    public GameObject wrapTarget
    {
        get => _target;
        set
        {
            _target = value;
            value?.transform.parent = new Anchor { wrapper = this };
        }
    }
    // The target sits at its graph's stage position, 100 pixels a unit, y pointing up.
    class Anchor : Transform
    {
        public GoWrapper wrapper;
        public override Vector3 position => new Vector3(wrapper.owner.stagePosition.x / 100, -wrapper.owner.stagePosition.y / 100, 0);
    }
}

public class GGraph : GObject
{
    GoWrapper _wrapper;
    public void SetNativeObject(GoWrapper wrapper) => (_wrapper = wrapper).owner = this;
    GameObject target => _wrapper?.wrapTarget;
    public override void Dispose()
    {
        if (target)
        {
            UnityEngine.Object.Destroy(target);
        }
    }
    internal override string Describe() => target ? " model=" + target.name + (target.activeSelf ? " shown" : " hidden") : "";
}

public class Controller
{
    public string name;
    public int selectedIndex;
}

public class GComponent : GObject
{
    internal List<GObject> children = new List<GObject>();
    List<Controller> _controllers = new List<Controller>();
    internal float scale = 1;
    public GObject GetChild(string name) => children.Find(c => c.name == name);
    public GObject GetChildAt(int index) => children[index];
    public Controller GetController(string name) => _controllers.Find(c => c.name == name);
    /// <summary>
    /// Only x is stored and y is ignored, whereas FairyGUI's SetScale sets both axes.
    /// </summary>
    public void SetScale(float x, float y) => scale = x;
    internal void AddChild(GObject child)
    {
        child.parent = this;
        children.Add(child);
    }
    public virtual void ConstructFromXML(XML xml)
    {
        _controllers.AddRange(xml.element.Elements("controller").Select(e => new Controller { name = (string)e.Attribute("name") }));
        xml.element.Element("displayList")?.Elements().Select(e => UIPackage.Create(e, null)).ToList().ForEach(AddChild);
    }
    public override void Dispose() => children.ForEach(c => c.Dispose());
    internal override string Describe() => string.Concat(_controllers.Select(c => " " + c.name + "=" + c.selectedIndex)) + (scale != 1 ? " scale=" + scale.ToString("0.##") : "");
}

public class GButton : GComponent
{
    internal bool checkMode;
    public bool selected;
    public EventListener onChanged = new EventListener();
    public string title
    {
        get => GetChild("title")?.text;
        set => GetChild("title")?.text = value;
    }
    public string icon
    {
        get => GetChild("icon")?.asLoader.url;
        set => GetChild("icon")?.asLoader.url = value;
    }
    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);
        checkMode = (string)xml.element.Element("Button")?.Attribute("mode") == "Check";
    }
    internal override string Describe() => base.Describe() + (checkMode ? (selected ? " selected" : " unselected") : "");
}

public class GList : GComponent
{
    public string defaultItem;
    // Items are stacked by height and named by their index.
    public GObject AddItemFromPool()
    {
        string[] _url = defaultItem.Split('/');
        GObject _item = UIPackage.CreateObject(_url[2], _url[3]);
        _item.name = children.Count.ToString();
        _item.position.y = children.Sum(c => c.height);
        AddChild(_item);
        return _item;
    }
}

public class Window : GComponent
{
    internal static List<Window> shown = new List<Window>();
    GComponent _contentPane;
    bool _inited;
    public GComponent contentPane
    {
        get => _contentPane;
        set => AddChild(_contentPane = value);
    }
    public void Show()
    {
        if (!_inited)
        {
            _inited = true;
            OnInit();
        }
        bool _wasShown = shown.Remove(this);
        shown.Add(this);
        if (!_wasShown)
        {
            OnShown();
        }
    }
    public void Hide()
    {
        if (shown.Remove(this))
        {
            OnHide();
        }
    }
    protected virtual void OnInit()
    {
    }
    protected virtual void OnShown()
    {
    }
    protected virtual void OnHide()
    {
    }
}

public static class Stage
{
    /// <summary>
    /// Never set by this stub, so it always reads false; in FairyGUI it reports whether the touch
    /// is over UI.
    /// </summary>
    public static bool isTouchOnUI;
}

public class GTweener
{
    internal float start, end, duration, elapsed;
    public Vector3 value;
    internal Action<GTweener> onUpdate;
    internal Action onComplete;
    public GTweener OnUpdate(Action<GTweener> callback)
    {
        onUpdate = callback;
        return this;
    }
    public GTweener OnComplete(Action callback)
    {
        onComplete = callback;
        return this;
    }
}

public static class GTween
{
    static List<GTweener> _tweeners = new List<GTweener>();
    public static GTweener To(float start, float end, float duration)
    {
        GTweener _tweener = new GTweener { start = start, end = end, duration = duration };
        _tweeners.Add(_tweener);
        return _tweener;
    }
    public static GTweener DelayedCall(float delay) => To(0, 0, delay);
    internal static void Tick(float deltaTime)
    {
        foreach (GTweener _tweener in _tweeners.ToList())
        {
            _tweener.elapsed = Math.Min(_tweener.duration, _tweener.elapsed + deltaTime);
            _tweener.value.x = _tweener.start + (_tweener.end - _tweener.start) * _tweener.elapsed / _tweener.duration;
            _tweener.onUpdate?.Invoke(_tweener);
            if (_tweener.elapsed == _tweener.duration && _tweeners.Remove(_tweener))
            {
                _tweener.onComplete?.Invoke();
            }
        }
    }
}

public static class UIObjectFactory
{
    internal static Dictionary<string, Type> extensions = new Dictionary<string, Type>();
    public static void SetPackageItemExtension(string url, Type type) => extensions[url] = type;
}

public static class UIPackage
{
    static Dictionary<string, string> _packages = new Dictionary<string, string>();
    public static void AddPackage(string assetPath) => _packages[System.IO.Path.GetFileName(assetPath)] = assetPath;
    public static GObject CreateObject(string pkgName, string resName)
    {
        // An unknown package or a missing file throws here, whereas FairyGUI's CreateObject
        // returns null.
        XElement _element = XElement.Load(AppContext.BaseDirectory + "Resources/" + _packages[pkgName] + "/" + resName + ".xml");
        GObject _object = Create(_element, "ui://" + pkgName + "/" + resName);
        _object.name = resName;
        return _object;
    }
    // One element of a displayList, or a whole component file; an extension registered for the url builds it.
    internal static GObject Create(XElement element, string url)
    {
        GObject _object = url != null && UIObjectFactory.extensions.TryGetValue(url, out Type _type) ? (GObject)Activator.CreateInstance(_type) : element.Name.LocalName switch
        {
            "text" => new GTextField(),
            "image" => new GImage(),
            "loader" => new GLoader(),
            "graph" => new GGraph(),
            "list" => new GList { defaultItem = (string)element.Attribute("defaultItem") },
            _ => (string)element.Attribute("extention") == "Button" ? new GButton() : new GComponent()
        };
        _object.name = (string)element.Attribute("name");
        _object.text = (string)element.Attribute("text");
        _object.visible = (string)element.Attribute("visible") != "false";
        float[] _xy = ((string)element.Attribute("xy") ?? "0,0").Split(',').Select(float.Parse).ToArray();
        _object.position = new Vector3(_xy[0], _xy[1], 0);
        _object.height = float.Parse(((string)element.Attribute("size") ?? "0,0").Split(',')[1]);
        (_object as GComponent)?.ConstructFromXML(new XML { element = element });
        return _object;
    }
}
