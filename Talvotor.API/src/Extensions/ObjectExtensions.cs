/*
 * Flattens an object's public properties into a dictionary that maps each property name to its
 * ToString text, with null values stored as empty strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace Talvotor.API.Extensions
{
    public static class ObjectExtensions
    {
        public static Dictionary<string, string> ToDictionary(this object data)
        {
            return data.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(data)?.ToString() ?? string.Empty);
        }
    }
}
