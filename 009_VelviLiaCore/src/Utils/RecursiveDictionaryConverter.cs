/*
 * Converts JSON to and from plain .NET structures: objects become Dictionary<string, object>,
 * arrays become List<object>, and scalars become long, double, string, bool, a date value or null.
 * ReadJson and WriteJson each recurse into nested containers, so arbitrarily deep JSON round-trips
 * through these two collection types.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelviLia.Core.Utils {
    /// <summary>
    /// See https://stackoverflow.com/questions/19142304/json-net-deserializeobject-and-dictionarystring-string-fails
    /// </summary>
    public class RecursiveDictionaryConverter : JsonConverter {
        /// <summary>
        /// Returning true claims every type, so this converter only suits untyped content where the
        /// generic dictionary/list shape is wanted.
        /// </summary>
        public override bool CanConvert(Type objectType) {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
            switch (reader.TokenType) {
                case JsonToken.StartObject:
                    var dict = new Dictionary<string, object>();
                    // Each loop pass reads a property name, then advances once more onto its value
                    // before recursing. For {"a":[1,2]}, "a" maps to a List<object> holding 1L and
                    // 2L.
                    while (reader.Read() && reader.TokenType != JsonToken.EndObject) {
                        string propName = reader.Value.ToString();
                        reader.Read();
                        dict[propName] = ReadJson(reader, typeof(object), existingValue, serializer);
                    }
                    return dict;
                case JsonToken.StartArray:
                    var list = new List<object>();
                    while (reader.Read() && reader.TokenType != JsonToken.EndArray) {
                        list.Add(ReadJson(reader, typeof(object), existingValue, serializer));
                    }
                    return list;
                case JsonToken.Integer:
                    // All JSON integers come back as long, so consumers must cast from long even
                    // for small values such as 5.
                    return Convert.ToInt64(reader.Value);
                case JsonToken.Float:
                    return Convert.ToDouble(reader.Value);
                case JsonToken.String:
                    return reader.Value.ToString();
                case JsonToken.Boolean:
                    return Convert.ToBoolean(reader.Value);
                case JsonToken.Date:
                    // The date is returned as the reader produced it, typically DateTime or
                    // DateTimeOffset depending on the reader's date settings.
                    return reader.Value;
                case JsonToken.Null:
                    return null;
                default:
                    throw new JsonSerializationException(string.Format("Unexpected token: {0}", reader.TokenType));
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
            // Only exact Dictionary<string, object> and List<object> instances get the recursive
            // path; other collection types fall through to the serializer at the end.
            if (value is Dictionary<string, object>) {
                var dict = (Dictionary<string, object>)value;
                writer.WriteStartObject();
                foreach (var kvp in dict) {
                    writer.WritePropertyName(kvp.Key);
                    WriteJson(writer, kvp.Value, serializer);
                }
                writer.WriteEndObject();
            } else if (value is List<object>) {
                var list = (List<object>)value;
                writer.WriteStartArray();
                foreach (var item in list) {
                    WriteJson(writer, item, serializer);
                }
                writer.WriteEndArray();
            }
            else if (value is string) {
                writer.WriteValue(value as string);
            } else if (value is long || value is int || value is short || value is byte) {
                writer.WriteValue(Convert.ToInt64(value));
            } else if (value is float || value is double || value is decimal) {
                writer.WriteValue(Convert.ToDouble(value));
            } else if (value is bool) {
                bool boolean = (bool)value;
                writer.WriteValue(boolean);
            } else if (value == null) {
                writer.WriteNull();
            } else {
                // Any other value falls back to the serializer's normal handling.
                serializer.Serialize(writer, value);
            }
        }
    }
}
