/*
 * Keeps a Dictionary for lookup by key and a List of keys for order. Every mutating member updates
 * both, so _keys always holds the dictionary's keys in insertion order, or at the position given
 * to Insert. Lookup by key goes through the dictionary. Lookup by index, IndexOf and removal by
 * key go through the list, and the last two scan it linearly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrasaVex.Core
{
    /// <summary>Dictionary that keeps its entries in insertion order and reaches them by position too.</summary>
    [Serializable]
    public class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();
        private readonly List<TKey> _keys = new List<TKey>();

        public TValue this[TKey key]
        {
            get { return _dict[key]; }
            // Setting an existing key replaces its value and keeps its position. A new key is
            // appended at the end.
            set { if (!_dict.ContainsKey(key)) _keys.Add(key); _dict[key] = value; }
        }

        public TValue this[int index]
        {
            get { return _dict[_keys[index]]; }
            // This setter only replaces the value at an existing position. An index outside
            // 0..Count-1 throws from the list.
            set { _dict[_keys[index]] = value; }
        }

        public int Count { get { return _keys.Count; } }
        public bool IsReadOnly { get { return false; } }
        public ICollection<TKey> Keys { get { return _keys.AsReadOnly(); } }
        /// <summary>
        /// Values is a new list built on every call, in key order, so editing it does not change
        /// the dictionary. Keys, by contrast, is a read-only live view.
        /// </summary>
        public ICollection<TValue> Values { get { return _keys.ConvertAll(k => _dict[k]); } }

        public void Add(TKey key, TValue value) { _dict.Add(key, value); _keys.Add(key); }
        public void Add(KeyValuePair<TKey, TValue> item) { Add(item.Key, item.Value); }
        /// <summary>
        /// The dictionary is updated first, so a duplicate key throws before the order list is
        /// touched.
        /// </summary>
        public void Insert(int index, TKey key, TValue value) { _dict.Add(key, value); _keys.Insert(index, key); }
        public int IndexOf(TKey key) { return _dict.ContainsKey(key) ? _keys.IndexOf(key) : -1; }
        public bool ContainsKey(TKey key) { return _dict.ContainsKey(key); }
        public bool TryGetValue(TKey key, out TValue value) { return _dict.TryGetValue(key, out value); }
        /// <summary>
        /// The &amp;&amp; keeps the list untouched when the key is absent.
        /// </summary>
        public bool Remove(TKey key) { return _dict.Remove(key) && _keys.Remove(key); }
        public void RemoveAt(int index) { _dict.Remove(_keys[index]); _keys.RemoveAt(index); }
        public void Clear() { _dict.Clear(); _keys.Clear(); }

        /// <summary>
        /// Matching uses the dictionary's pair comparison, so both the key and the value, by
        /// default equality, must match.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item) { return ((ICollection<KeyValuePair<TKey, TValue>>)_dict).Contains(item); }
        public bool Remove(KeyValuePair<TKey, TValue> item) { return Contains(item) && Remove(item.Key); }
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            foreach (var kv in this) array[arrayIndex++] = kv;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Pairs come out in list order. Adding or removing a key during enumeration makes the
            // list enumerator throw. Replacing the value of an existing key does not.
            foreach (var k in _keys) yield return new KeyValuePair<TKey, TValue>(k, _dict[k]);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
