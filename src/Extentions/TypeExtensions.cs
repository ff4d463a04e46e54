using System;
using System.Collections.Generic;
using System.Linq;


namespace Sytevo.CommonLib.Extentions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// V.d: Sẽ trả về chuỗi như sau:
        /// {shortAnswer:string|optionAnswer:[a,b,c]|Number|Date|File|option:string|answer:Array&lt;ShortAnswer|OptionAnswer&gt;}
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTypeDescription(this Type type, HashSet<Type> described = null)
        {
            var properties = type.GetProperties();
            var isBaseType = type.IsCommonType();
            var isList = type.IsList() || type.IsArray;
            // Generic types are checked before enums and common types. List<T> and arrays are
            // wrapped in brackets and other generics in angle brackets. An enum Color { Red, Green }
            // gives "[Red,Green]".
            if (type.IsGenericType)
            {
                if (isList)
                {
                    return "[" + String.Join(",", type.GenericTypeArguments.Select(g => g.GetTypeDescription(described))) + "]";
                }
                else
                {
                    return "<" + String.Join(",", type.GenericTypeArguments.Select(g => g.GetTypeDescription(described))) + ">";
                }

            }
            else if (type.IsArray) return "[" + type.GetElementType().GetTypeDescription(described) + "]";
            else if (type.IsEnum)
            {
                string[] names = Enum.GetNames(type);
                return "[" + String.Join(",", names) + "]";
            }
            else if (isBaseType) return type.Name;
            else
            {
                // A type already being described further up (a property of its own type, or a
                // cycle) is given by its name instead of being described again.
                described = described ?? new HashSet<Type>();
                if (!described.Add(type)) return type.Name;
                var description = "{" + String.Join(",", properties.Select(p => $"{p.Name}:{p.PropertyType.GetTypeDescription(described)}")) + "}";
                described.Remove(type);
                return description;
            }
        }

        /// <summary>
        /// CHeck xem object hiện tại có kiểu list ko. OdataItems có kiểu List&lt;T&gt;: Đúng, Default&lt;T&gt;: SAI
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsList(this Type type)
        {
            // Only List<T> counts as a list here. For example, List<int> is true, int[] is false
            // because arrays are not generic, and Dictionary<string,int> is false.
            return (type.IsGenericType && type.GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)));
        }
    }
}
