using Sytevo.CommonLib;
using Sytevo.CommonLib.Extentions;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

public class LambdaExtentions
{
    public LambdaExtentions()
    {
    }
}
public static class ListExtention
{
    /// <summary>
    /// Negative indexes are not checked, so they reach the indexer and throw.
    /// </summary>
    public static T GetAt<T>(this List<T> list, int index, T defaultValue = default)
    {
        if (list.Count > index)
        {
            return list[index];
        }
        return defaultValue;
    }
    public static IList<T> CloneList<T>(this IList<T> listToClone) where T : ICloneable
    {
        return listToClone.Select(item => (T)item.Clone()).ToList();
    }
    public static List<TField> ToList<T, TField>(this List<T> list, Func<T, TField> predicate)
    {

        var select = list.Select(p => predicate.Invoke(p));
        return select.ToList();
    }
    public static string Join(this IList<string> list, string separator) { 
        return string.Join(separator, list);
    }
    /// <summary>
    /// Adds item to a generic list by converting it to the element type. Interface or abstract
    /// element types get a TypeMixer wrapper. Otherwise it round-trips through JSON, and on failure
    /// nothing is added.
    /// </summary>
    public static void TryAdd(this object list, object item)
    {
        if (list.IsList())
        {
            var lstType = list.GetType();
            var objType = lstType.GenericTypeArguments[0];
            if (objType.IsInterface || objType.IsAbstract)
            {
                dynamic obj = TypeMixer<object>.ExtendWith(objType, item);
                ((dynamic)list).Add(obj);
            }
            else
            {
                try
                {


                    var json = item.ToJson(true, Formatting.Indented);
                    dynamic obj = JsonConvert.DeserializeObject(json, objType, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    ((dynamic)list).Add(obj);
                }
                catch (Exception e) { 
                        
                }
            }
        }
    }
    public static object First<T>(this List<T> list, Func<T, object> predicate)
    {
        // Throws on an empty list.
        return predicate.Invoke(list[0]);
    }
    /// <summary>
    ///  Phần trang : Trang 1, 2,3,....
    /// </summary>
    /// <param name="source">Danh sách ban đầu</param>
    /// <param name="page">View Page</param>
    /// <param name="pagesize">Số lượng hiển thị trên 1 trang</param>
    /// <returns></returns>
    public static List<T> Pagging<T>(this List<T> source, int page, int pagesize)
    {
        var result = new List<T>();
        // Pages are 1-based: page 3 with size 10 starts at index 20.
        int from = (page - 1) * pagesize;
        int length = source.Count;
        // A page that starts past the end of the list is empty.
        if (page > 1 && from >= length)
            return result;
        // When the first page is larger than the whole list, the source list itself is returned,
        // not a copy.
        if (pagesize > length)
            result = source;
        else if (pagesize > length - from)
            result = source.GetRange(from, length - from);
        else
            result = source.GetRange(from, pagesize);

        return result;
    }

    /// <summary>
    /// Sorts source in place first, then keeps every element of each adjacent pair the predicate
    /// accepts, adding each element only once.
    /// </summary>
    public static List<T> Filter<T>(this List<T> source, Func<T, T, bool> predicate, Comparison<T> comparisonSort)
    {
        source.Sort(comparisonSort);
        List<T> result = new List<T>();
        int i = 0;
        while (i < source.Count - 1)
        {
            int j = i + 1;
            if (predicate(source[i], source[j]))
            {
                if (!result.Contains(source[i])) result.Add(source[i]);
                if (!result.Contains(source[j])) result.Add(source[j]);
            }
            i++;
        }
        return result;
    }
}
