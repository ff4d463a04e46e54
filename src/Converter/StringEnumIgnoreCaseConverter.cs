/*
 * Reads an enum T from the token's text, ignoring case, and writes the enum's name. A JSON null or
 * an unparseable name reads as default(T), the zero value.
 */
using System;
using Newtonsoft.Json;

namespace Sytevo.CommonLib.Converter
{
    public class StringEnumIgnoreCaseConverter<T> : JsonConverter
    {

        public override bool CanConvert(Type objectType)
        {

            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {

                var name = reader.Value.ToString();
                // Enum.Parse also accepts numeric text, so "2" reads as the member whose value is
                // 2.
                return Enum.Parse(typeof(T), name, true);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            T status = (T)value;
            writer.WriteValue(status.ToString());
        }
    }
}
