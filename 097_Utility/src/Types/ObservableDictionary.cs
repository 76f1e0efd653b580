/*
 * Wraps a private Dictionary and raises DictionaryChanged after each call that adds, replaces,
 * removes or clears entries. Lookups, enumeration and copying pass straight through without
 * raising it. The event carries no details, so handlers must read the dictionary itself to learn
 * what changed.
 */
using System;
using System.Collections.Generic;

namespace Utility.Types {
    public class ObservableDictionary<T1, T2> : IDictionary<T1, T2> {

        private readonly Dictionary<T1, T2> _dict;
        public event EventHandler DictionaryChanged;

        public ObservableDictionary() {
            _dict = new Dictionary<T1, T2>();
        }

        /// <summary>
        /// Copies the given entries into a new inner dictionary, so later changes to the source
        /// neither show here nor raise the event.
        /// </summary>
        public ObservableDictionary(IDictionary<T1, T2> dictionary) {
            _dict = new Dictionary<T1, T2>(dictionary);
        }

        //Sub-class contract
        public Int32 Count { get { return _dict.Count; } }
        public Boolean IsReadOnly { get { return ((ICollection<KeyValuePair<T1, T2>>)_dict).IsReadOnly; } }
        /// <summary>
        /// Keys and Values are the inner dictionary's live views, so they follow later changes.
        /// </summary>
        public ICollection<T1> Keys { get { return _dict.Keys; } }
        public ICollection<T2> Values { get { return _dict.Values; } }

        public T2 this[T1 key] {

            get {
                if (_dict.ContainsKey(key))
                    return _dict[key];

                throw new KeyNotFoundException("Dictionary doesn't contain key requested");
            }

            // Raises the event on every assignment, even when the key already held the same value.
            set {
                _dict[key] = value;
                OnDictionaryChanged();
            }
        }

        public IEnumerator<KeyValuePair<T1, T2>> GetEnumerator() {
            return _dict.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        public void Add(KeyValuePair<T1, T2> item) {
            _dict.Add(item.Key, item.Value);
            OnDictionaryChanged();
        }
        /// <summary>
        /// Raises the event even when the dictionary was already empty.
        /// </summary>
        public void Clear() {
            _dict.Clear();
            OnDictionaryChanged();
        }
        public Boolean Contains(KeyValuePair<T1, T2> item) {
            return ((ICollection<KeyValuePair<T1, T2>>)_dict).Contains(item);
        }
        public void CopyTo(KeyValuePair<T1, T2>[] array, Int32 arrayIndex) {
            ((ICollection<KeyValuePair<T1, T2>>)_dict).CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// Removes only when both key and value match the stored pair, and raises the event only
        /// then.
        /// </summary>
        public Boolean Remove(KeyValuePair<T1, T2> item) {
            Boolean wasRemoved = ((ICollection<KeyValuePair<T1, T2>>)_dict).Remove(item);
            if (wasRemoved)
                OnDictionaryChanged();

            return wasRemoved;
        }

        public Boolean ContainsKey(T1 key) {
            return _dict.ContainsKey(key);
        }
        /// <summary>
        /// A duplicate key makes the inner Add throw before the event is raised.
        /// </summary>
        public void Add(T1 key, T2 value) {
            _dict.Add(key, value);
            OnDictionaryChanged();
        }
        public Boolean Remove(T1 key) {
            Boolean wasRemoved = _dict.Remove(key);
            if (wasRemoved)
                OnDictionaryChanged();

            return wasRemoved;
        }

        public Boolean TryGetValue(T1 key, out T2 value) {
            return _dict.TryGetValue(key, out value);
        }

        private void OnDictionaryChanged() {

            var eh = DictionaryChanged;
            if (eh != null)
                eh(this, new System.EventArgs());

        }

    }
}
