/*
 * Adds a dictionary lookup that falls back to a caller-supplied value when the key is absent.
 */
using System.Collections.Generic;

namespace EvneZo
{
    public static class ExtensionsForIDictionary
    {
        internal static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
                                                        TValue @default)
        {
            TValue value;
            // A key stored with a null value returns that null, not the fallback.
            return dictionary.TryGetValue(key, out value) ? value : @default;
        }
    }
}
