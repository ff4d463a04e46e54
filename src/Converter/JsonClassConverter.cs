/*
 * Base for Newtonsoft.Json converters bound to one reference type T. The sealed ReadJson and
 * WriteJson handle JSON null and null values themselves, so a subclass's ReadValue and WriteValue
 * only ever see a non-null token or a non-null T.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace Sytevo.CommonLib.Converter
{
    public abstract class JsonClassConverter<T> : JsonConverter where T : class
    {
        protected abstract T ReadValue(Newtonsoft.Json.JsonReader reader, Type objectType, JsonSerializer serializer);
        public virtual IEnumerable<Type> SupportedTypes
        {
            get
            {
                yield return typeof(T);
            }
        }

        protected abstract void WriteValue(JsonWriter writer , T value , JsonSerializer serializer);
     
        public sealed override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A null token returns null without calling ReadValue, and the class constraint on T
            // makes null a valid result.
            if(reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            return  this.ReadValue(reader, objectType, serializer);
            
        }

        public sealed override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            
            if(value == null)
            {
                writer.WriteNull();
            }
            else
            {
                // The cast throws InvalidCastException if the value is not a T.
                this.WriteValue(writer, (T)value, serializer);
            }

        }

        

        public override bool CanConvert(Type objectType)
        {
            // Only an exact match is claimed: subtypes of T, and any extra types a subclass yields
            // from SupportedTypes, are not matched here.
            return objectType == typeof(T);
        }
    }
}
