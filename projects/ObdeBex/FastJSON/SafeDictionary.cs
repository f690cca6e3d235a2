/*
 * Wraps a Dictionary so each read and write runs under one private lock, letting several threads
 * share an instance. Only lookup, count, the indexer and add are exposed.
 */
using System.Collections.Generic;


namespace FastJSON
{
    public sealed class SafeDictionary<TKey,TValue> 
    {
        /// <summary>
        /// This single lock guards every access to _Dictionary.
        /// </summary>
        private readonly object _Padlock = new object();
        private readonly Dictionary<TKey, TValue> _Dictionary;

        public SafeDictionary(int capacity)
        {
            _Dictionary = new Dictionary<TKey, TValue>(capacity);
        }

        public SafeDictionary()
        {
            _Dictionary = new Dictionary<TKey, TValue>();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_Padlock) return _Dictionary.TryGetValue(key, out value);
        }

        /// <inheritdoc cref="IDictionary{TKey,TValue}" />
        public int Count
        {
            get { lock (_Padlock) return _Dictionary.Count; }
        }

        /// <inheritdoc cref="IDictionary{TKey,TValue}" />
        public TValue this[TKey key]
        {
            // A missing key throws KeyNotFoundException, as with Dictionary; use TryGetValue to
            // avoid that.
            get { lock (_Padlock) return _Dictionary[key]; }

            set { lock (_Padlock) _Dictionary[key] = value; }
        }

        /// <summary>
        /// For a key already present, the first value is kept and nothing is thrown, whereas the
        /// indexer setter replaces it.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            lock (_Padlock)
            {
                if (_Dictionary.ContainsKey(key) == false)
                    _Dictionary.Add(key, value);
            }
        }
    }
}
