/*
 * Reads typed values from a string-to-string dictionary and returns the given default when the key
 * is missing or its text does not parse. Objects are stored and read back as JSON text.
 * Serialization and deserialization failures are logged through the MvvmCross log host when one is
 * set, and they are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using MvvmCross.Logging;
using Microsoft.Extensions.Logging;
using JetBrains.Annotations;

namespace Talvotor.Core.Extensions
{
    [PublicAPI]
    public static class DictionaryExtensions
    {
        public static string Get(this IDictionary<string, string> dictionary, string key, string defaultValue)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static bool Get(this IDictionary<string, string> dictionary, string key, bool defaultValue)
        {
            if (!dictionary.TryGetValue(key, out var value) || !bool.TryParse(value, out var result))
            {
                return defaultValue;
            }
            return result;
        }

        public static int Get(this IDictionary<string, string> dictionary, string key, int defaultValue)
        {
            if (!dictionary.TryGetValue(key, out var value) || !int.TryParse(value, out var result))
            {
                return defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Enum.TryParse accepts member names or numbers, so "2" parses even when no member has
        /// that value, and name matching is case-sensitive.
        /// </summary>
        public static TEnum Get<TEnum>(this IDictionary<string, string> dictionary, string key, TEnum defaultValue) where TEnum : struct
        {
            if (!dictionary.TryGetValue(key, out var value) || !Enum.TryParse<TEnum>(value, out var status))
            {
                return defaultValue;
            }
            return status;
        }

        /// <summary>
        /// Returns null both for a missing key and for JSON that fails to deserialize, so a caller
        /// cannot tell the two cases apart.
        /// </summary>
        public static TClass Get<TClass>(this IDictionary<string, string> dictionary, string key) where TClass : class
        {
            TClass result = default;
            if (!dictionary.TryGetValue(key, out var serializedValueValue))
            {
                return result;
            }
            try
            {
                result = JsonSerializer.Deserialize<TClass>(serializedValueValue);
            }
            catch (Exception e)
            {
                MvxLogHost.Default?.LogError(e, $"DictionaryExtensions.Get: failed to deserialize {typeof(TClass)}");
            }

            return result;
        }

        /// <summary>
        /// A string value is stored in its JSON form with quotes, so the string overload of Get
        /// later returns the quoted text. If serialization fails, any previous entry under the key
        /// stays unchanged.
        /// </summary>
        public static void Set(this IDictionary<string, string> dictionary, string key, object value)
        {
            try
            {
                dictionary[key] = JsonSerializer.Serialize(value);
            }
            catch (Exception e)
            {
                MvxLogHost.Default?.LogError(e, $"DictionaryExtensions.Set: failed to serialize {value}");
            }
        }
    }
}
