/*
 * Sets the DateTime text format to whole seconds followed by a literal .000, so actual
 * milliseconds never appear.
 */
using Newtonsoft.Json.Converters;

namespace Sytevo.CommonLib.CustomConvert
{
    public class CustomDateTimeConverter : IsoDateTimeConverter
    {
        public CustomDateTimeConverter()
        {
            base.DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.000";
        }
    }
}
