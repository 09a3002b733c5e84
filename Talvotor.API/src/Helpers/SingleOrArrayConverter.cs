using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Talvotor.API.Helpers
{
    /// <summary>
    /// Yields a List&lt;T&gt; (null for a JSON null or ""), so the property must be a List&lt;T&gt; or
    /// assignable from one. CanConvert accepts every type, so apply it by attribute only.
    /// </summary>
    public class SingleOrArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            // A null or an empty string (an empty element of XML-derived JSON) holds no item.
            if (token.Type == JTokenType.Null || (token.Type == JTokenType.String && (string)token == string.Empty))
            {
                return null;
            }
            else if (token.Type == JTokenType.Array)
            {
                return token.ToObject<List<T>>();
            }
            else
            {
                // A lone value is wrapped, e.g. "5" becomes a list holding one item.
                return new List<T> { token.ToObject<T>() };
            }
        }

        /// <summary>
        /// Read-only: with CanWrite false the serializer writes the value itself and never calls
        /// WriteJson.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
