/*
 * Stores a list of enum T values as one JSON string whose text is itself a JSON array of names, so
 * a list of Red and Blue becomes the string "[\"Red\",\"Blue\"]". Reading reverses this and
 * matches names regardless of case. In both directions, any failure gives an empty list instead of
 * an exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytevo.CommonLib.Converter
{
    public class ListStringEnumConverter<T> : JsonConverter
    {

        public override bool CanConvert(Type objectType)
        {

            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                // A non-string token makes this cast throw, and the catch then returns an empty
                // list.
                var name = (string)reader.Value;
                var values = JsonConvert.DeserializeObject<IEnumerable<string>>(name, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // A List<T>, built here, so a bad name throws inside this try.
                var ret = values.Select(i => (T)Enum.Parse(typeof(T), i, true)).ToList();

                return ret;
            }
            catch
            {
                return new List<T>();
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            try
            {
                var values = (IEnumerable<T>)value;
                var names = values.Select(e => e.ToString());
                // The names are first serialized to array text and then written as a single string
                // value.
                writer.WriteValue(JsonConvert.SerializeObject(names));
            }
            catch
            {
                // Writing the literal text "[]" means a later read yields an empty list.
                writer.WriteValue("[]");
            }
            
        }
    }
}
