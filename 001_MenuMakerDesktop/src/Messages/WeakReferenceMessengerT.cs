using System.Runtime.CompilerServices;

namespace MenuMakerDesktop;

/// <summary>
/// The app's one message bus. Handlers are kept per recipient, which is held weakly, so a page or
/// view model that is gone stops receiving (its handlers go with it). A message goes by its type, or by a key and its payload
/// type, to every handler registered for it.
/// </summary>
public class WeakReferenceMessengerT
{
    public static WeakReferenceMessengerT Main { get; } = new WeakReferenceMessengerT();

    readonly object _lock = new object();
    readonly ConditionalWeakTable<object, List<(string Key, Type PayloadType, Action<object> Handler)>> _handlers = new();

    public void Register<T>(object recipient, Func<T, Task> handler) =>
        Register<T>(recipient, (T message) => { _ = handler(message); });

    public void Register<T>(object recipient, Action<T> handler) =>
        Register(recipient, typeof(T).FullName, handler);

    public void Register<T>(object recipient, string key, Action<T> handler)
    {
        lock (_lock)
            _handlers.GetOrCreateValue(recipient).Add((key, typeof(T), message => handler((T)message)));
    }

    /// <summary>A handler for a key sent without payload.</summary>
    public void Register(object recipient, string key, Action handler)
    {
        lock (_lock)
            _handlers.GetOrCreateValue(recipient).Add((key, null, _ => handler()));
    }

    public void Send<T>(T message) => Send(typeof(T).FullName, message, typeof(T));

    /// <summary>
    /// A payload reaches the handlers whose payload type it fits; a key sent without payload
    /// (payloadType null) reaches only the handlers that take none.
    /// </summary>
    public void Send(string key, object payload, Type payloadType)
    {
        List<Action<object>> handlers;
        lock (_lock)
        {
            handlers = _handlers
                .SelectMany(recipient => recipient.Value)
                .Where(h => h.Key == key && (h.PayloadType == null ? payloadType == null : payloadType != null && h.PayloadType.IsAssignableFrom(payloadType)))
                .Select(h => h.Handler)
                .ToList();
        }
        foreach (var handler in handlers)
            handler(payload);
    }
}
