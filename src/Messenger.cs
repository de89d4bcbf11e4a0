/*
 * Global event bus keyed by string. Each event type maps to one multicast Callback: AddListener
 * combines a handler into it and RemoveListener takes one instance out. Broadcast invokes the
 * handlers synchronously in the order they were added, and does nothing for unknown or emptied
 * types.
 */
using System.Collections.Generic;
public delegate void Callback();
public static class Messenger
{
    static Dictionary<string, Callback> _events = new Dictionary<string, Callback>();
    public static void AddListener(string eventType, Callback handler)
    {
        _events.TryGetValue(eventType, out Callback _callback);
        _events[eventType] = _callback + handler;
    }
    public static void RemoveListener(string eventType, Callback handler)
    {
        if (_events.ContainsKey(eventType))
        {
            _events[eventType] -= handler;
        }
    }
    public static void Broadcast(string eventType)
    {
        if (_events.TryGetValue(eventType, out Callback _callback))
        {
            _callback?.Invoke();
        }
    }
}
