/*
 * Reflection and conversion helpers, offered as extension methods on object and Type. They read
 * and write public instance properties by name, test whether a type is a list or a simple value,
 * copy an object into an ExpandoObject, and serialize with Json.NET. GetFieldValue and Set both
 * look properties up through GetPropertyInfo. With a null object or an unknown name, a read
 * returns null and a write does nothing, instead of throwing.
 */
using Newtonsoft.Json;
using Sytevo.CommonLib.Attributes;
using Sytevo.CommonLib.Extentions;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace Sytevo.CommonLib
{
    public static class ObjectExtention
    {
        /// <summary>
        /// Names of T's properties marked [SecondaryId].
        /// </summary>
        public static List<string> GetSecondKeys<T>()
        {
            return typeof(T).GetProperties().Where(p => p.IsDefined(typeof(SecondaryIdAttribute), true)).Select(p => p.Name).ToList();
        }
        static PropertyInfo GetPropertyInfo(object obj, string name, bool ignoreCase)
        {
            // Static and non-public properties are never matched. With ignoreCase, "name" finds a
            // property called Name.
            var flags = BindingFlags.Public | BindingFlags.Instance | (ignoreCase ? BindingFlags.IgnoreCase : 0);
            // The null-conditional turns a null object into a null result.
            return obj?.GetType().GetProperty(name, flags);
        }
        /// <summary>
        /// The value of a property by name, null when there is none.
        /// </summary>
        public static object GetFieldValue(this object obj, string name, bool ignoreCase = false)
        {
            // A missing property and a property that holds null both return null.
            return GetPropertyInfo(obj, name, ignoreCase)?.GetValue(obj);
        }
        public static void Set(this object obj, string name, object value)
        {
            // Matching here is always case-sensitive.
            GetPropertyInfo(obj, name, false)?.SetValue(obj, value);
        }
        public static bool IsList(this object obj)
        {
            return obj != null && Extentions.TypeExtensions.IsList(obj.GetType());
        }
        /// <summary>
        /// Primitives, enums, string, decimal, DateTime, DateTimeOffset, TimeSpan and Guid, nullable too.
        /// </summary>
        public static bool IsCommonType(this Type type)
        {
            // Nullable<T> is unwrapped first, so int? counts the same as int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }
        public static bool IsCommonType(this object obj)
        {
            // A null object is never a common type.
            return obj != null && obj.GetType().IsCommonType();
        }
        /// <summary>
        /// An ExpandoObject of a dictionary's entries or of an object's public properties.
        /// </summary>
        public static ExpandoObject ConvertToExpando(this object obj)
        {
            var result = new ExpandoObject();
            IDictionary<string, object> dict = result;
            // Dictionaries, including another ExpandoObject, copy their entries rather than
            // properties such as Count or Keys.
            if (obj is IDictionary<string, object> source)
            {
                foreach (var item in source) dict[item.Key] = item.Value;
            }
            else if (obj != null)
            {
                // Indexers are skipped because GetValue without index arguments would fail on
                // them.
                foreach (var p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
                    dict[p.Name] = p.GetValue(obj);
            }
            return result;
        }
        public static string ToJson(this object obj, bool ignoreNull = false, Formatting formatting = Formatting.None)
        {
            // With ignoreNull, null-valued members are left out. Output is single-line by default.
            return JsonConvert.SerializeObject(obj, formatting, new JsonSerializerSettings
            {
                NullValueHandling = ignoreNull ? NullValueHandling.Ignore : NullValueHandling.Include
            });
        }
        public static string ToNotNullString(this object obj, string defaultValue)
        {
            // The default is also used when ToString itself returns null.
            return obj?.ToString() ?? defaultValue;
        }
        public static int ToInt(this object obj)
        {
            // Null gives 0. Out-of-range values throw OverflowException. Fractions round to even,
            // so 2.5 becomes 2.
            return Convert.ToInt32(obj);
        }
    }
}
