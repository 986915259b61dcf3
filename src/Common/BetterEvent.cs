using System;
using System.Collections.Generic;

namespace Zalvevex.Common
{
    /// <summary>
    /// A list of handlers that may be changed while it is being raised: Invoke walks a copy, so a
    /// handler added during Invoke runs from the next Invoke on, and one removed still runs this
    /// time.
    /// </summary>
    public class BetterEvent
    {
        private readonly List<Action> _handlers;

        public BetterEvent(int capacity)
        {
            _handlers = new List<Action>(capacity);
        }

        public void Add(Action handler)
        {
            _handlers.Add(handler);
        }

        public void Remove(Action handler)
        {
            _handlers.Remove(handler);
        }

        public void Invoke()
        {
            foreach (var handler in _handlers.ToArray())
            {
                handler();
            }
        }
    }

    /// <summary>
    /// BetterEvent whose handlers take one argument.
    /// </summary>
    public class BetterEvent<T>
    {
        private readonly List<Action<T>> _handlers;

        public BetterEvent(int capacity)
        {
            _handlers = new List<Action<T>>(capacity);
        }

        public void Add(Action<T> handler)
        {
            _handlers.Add(handler);
        }

        public void Invoke(T value)
        {
            foreach (var handler in _handlers.ToArray())
            {
                handler(value);
            }
        }
    }
}
