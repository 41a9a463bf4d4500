// Stand-in for NData, the NGUI data-binding kit (namespace EZData), which is not on these machines:
// the contexts, properties and collections that the screens are bound to, and the root context.
using System.Collections.Generic;

namespace EZData
{
    public class Context
    {
    }

    public class Property<T>
    {
        T _value;

        public T GetValue()
        {
            return _value;
        }

        public void SetValue(T value)
        {
            _value = value;
        }
    }

    public class Collection<T>
    {
        readonly List<T> _items = new List<T>();

        public int ItemsCount
        {
            get { return _items.Count; }
        }

        public void Add(T item)
        {
            _items.Add(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public T GetItem(int index)
        {
            return _items[index];
        }
    }
}

/// <summary>
/// Keeps the context that the UI's input is routed to.
/// </summary>
public class NguiRootContext : UnityEngine.MonoBehaviour
{
    public EZData.Context Context { get; private set; }

    public void SetContext(EZData.Context context)
    {
        Context = context;
    }
}
