using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Extender
{
    public static class ObjectExtender
    {
        public static T CastObject<T>(this object value)
        {
            return (T)value;
        }

        /// <summary>The value under <paramref name="key"/>, or the default when there is none.</summary>
        public static TValue TryGet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default;
        }

        /// <summary>True for a missing or empty sequence.</summary>
        public static bool Empty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}

namespace Shared.Core.Extender
{
    public static class StringExtender
    {
        public static string Formats(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
