using System.Collections.Concurrent;

namespace Common.Collections
{
    /// <summary>
    /// A thread-safe dictionary whose Add reports a key that is already there instead of throwing.
    /// </summary>
    public class ConcurrentHybridDictionary<TKey, TValue> : ConcurrentDictionary<TKey, TValue>
    {
        /// <summary>
        /// Adds the pair; false, and no change, when the key is already there.
        /// </summary>
        public bool Add(TKey key, TValue value)
        {
            return TryAdd(key, value);
        }
    }
}
