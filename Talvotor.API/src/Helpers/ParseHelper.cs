/*
 * Turns a finished HTTP request result into a typed ParseResult and reports failures as data
 * instead of throwing. Parse checks the transport error first, then 204 No Content. Only after
 * that does it read the body as text and pass it to a caller-supplied deserializer, or to the JSON
 * or XML helper picked by the format, with JSON as the fallback. Each XML overload builds an
 * XmlSerializer and hands it to the overload that takes a serializer, so all XML parsing shares
 * one reader setup and one error path.
 */
using Talvotor.API.Models.Parse;
using Talvotor.API.Models.Request;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace Talvotor.API.Helpers
{
    public static class ParseHelper
    {
        /// <summary>
        /// The order of checks matters. A request that threw has no usable response, so its
        /// exception message is returned first. A 204 gives success with a null ParsedObject. Only
        /// then is ResponseContent read, which assumes it is set.
        /// </summary>
        public static async Task<ParseResult<T>> Parse<T>(this RequestResult result, MediaTypeFormat messageTypeFormat, Func<string, ParseResult<T>> customDeserializer = null)
            where T : class
        {
            if (result.Exception != null)
            {
                return new ParseResult<T>
                {
                    Successful = false,
                    Error = result.Exception.Message
                };
            }
            else if (result.ResponseCode == HttpStatusCode.NoContent)
            {
                return new ParseResult<T>
                {
                    Successful = true
                };
            }

            string stringContent = await result.ResponseContent.ReadAsStringAsync();

            // A custom deserializer replaces the format argument entirely and gets the raw body
            // text.
            if (customDeserializer != null)
            {
                return customDeserializer(stringContent);
            }
            else if (messageTypeFormat == MediaTypeFormat.Json)
            {
                return TryParseJson<T>(stringContent);
            }
            else if (messageTypeFormat == MediaTypeFormat.Xml)
            {
                return TryParseXml<T>(stringContent);
            }
            else return TryParseJson<T>(stringContent);
        }

        /// <summary>
        /// Any exception from Json.NET becomes Successful = false with its message. A body that is
        /// the JSON literal null gives a null ParsedObject that still reports success.
        /// </summary>
        public static ParseResult<T> TryParseJson<T>(string source)
            where T : class
        {
            try
            {
                return new ParseResult<T>
                {
                    Successful = true,
                    ParsedObject = JsonConvert.DeserializeObject<T>(source),
                };
            }
            catch (Exception ex)
            {
                return new ParseResult<T>
                {
                    Successful = false,
                    Error = ex.Message,
                };
            }
        }

        public static ParseResult<T> TryParseXml<T>(string source, XmlAttributeOverrides overrides)
            where T : class
        {
            var ser = new XmlSerializer(typeof(T), overrides);
            return TryParseXml<T>(source, ser);
        }

        public static ParseResult<T> TryParseXml<T>(string source, XmlRootAttribute root)
            where T : class
        {
            var ser = new XmlSerializer(typeof(T), root);
            return TryParseXml<T>(source, ser);
        }

        /// <summary>
        /// Builds a fresh serializer for T on each call.
        /// </summary>
        public static ParseResult<T> TryParseXml<T>(string source)
            where T : class
        {
            var ser = new XmlSerializer(typeof(T));
            return TryParseXml<T>(source, ser);
        }

        /// <summary>
        /// The as cast means that a serializer for another type gives success with a null
        /// ParsedObject, not an error.
        /// </summary>
        public static ParseResult<T> TryParseXml<T>(string source, XmlSerializer serializer)
            where T : class
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(source)))
                {
                    var parsedContent = serializer.Deserialize(reader) as T;
                    return new ParseResult<T>
                    {
                        Successful = true,
                        ParsedObject = parsedContent,
                    };
                }
            }
            catch (Exception ex)
            {
                return new ParseResult<T>
                {
                    Successful = false,
                    Error = ex.Message,
                };
            }
        }
    }
}
