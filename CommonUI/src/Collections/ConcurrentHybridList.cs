using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Common.Collections
{
    /// <summary>
    /// A set that threads may fill at once (the matrix builds its crosspoints in parallel). It
    /// enumerates as key/value pairs whose Key is the item, so an empty FirstOrDefault gives a
    /// null Key.
    /// </summary>
    public class ConcurrentHybridList<T> : IEnumerable<KeyValuePair<T, byte>>
    {
        private readonly ConcurrentDictionary<T, byte> items = new ConcurrentDictionary<T, byte>();

        /// <summary>
        /// False when the item is already in the list.
        /// </summary>
        public bool Add(T item)
        {
            return items.TryAdd(item, 0);
        }

        public bool Remove(T item)
        {
            return items.TryRemove(item, out _);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<KeyValuePair<T, byte>> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
