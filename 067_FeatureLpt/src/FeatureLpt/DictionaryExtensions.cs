using System.Collections.Generic;

namespace FeatureLpt
{
    internal static class DictionaryExtensions
    {
        /// <summary>Sets the key's value, adding the key when it is missing.</summary>
        internal static void AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
