namespace ZalriVel.Runtime.Events;

/// <summary>
/// The runtime's event bus: listeners subscribe to an event type, and the part of the runtime
/// that does the work raises it. Listeners run in the order they were added, on the raising thread.
/// </summary>
public static class Event
{
    private static readonly Dictionary<Type, List<Delegate>> listeners = new();

    public static void AddListener<T>(Action<T> listener)
    {
        lock (listeners)
        {
            if (!listeners.TryGetValue(typeof(T), out var list)) listeners[typeof(T)] = list = [];
            list.Add(listener);
        }
    }

    public static void Raise<T>(T e)
    {
        Delegate[] snapshot;
        lock (listeners)
        {
            if (!listeners.TryGetValue(typeof(T), out var list) || list.Count == 0) return;
            snapshot = list.ToArray();
        }
        foreach (var listener in snapshot) ((Action<T>)listener)(e);
    }
}
