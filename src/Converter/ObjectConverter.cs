/*
 * Claims every type and hands both directions back to the serializer, but reads always target T,
 * so the object returned is a T or null whatever type was requested.
 */
using Newtonsoft.Json;
using System;

namespace Sytevo.CommonLib.Converter
{

    public class ObjectConverter<T> : JsonConverter
    {

        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var value = serializer.Deserialize<T>(reader);
            return value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
