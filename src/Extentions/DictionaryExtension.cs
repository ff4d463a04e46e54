/*
 * Builds nested dictionaries from dotted keys, storing the value under the last segment and
 * creating or reusing one child dictionary per earlier segment; the same outer dictionary is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytevo.CommonLib.Extentions
{
    public static class DictionaryExtension
    {
        public static Dictionary<string, object> GetDictionaryObject(this Dictionary<string, object> originDict, string key, object value)
        {
            // For "a.b.c" the first pass takes "a" and recurses with "b.c" into that child.
            List<string> parts = key.Split('.').ToList();

            if (parts.Count == 1)
            {
                // Add throws if the key already exists.
                originDict.Add(key, value);
            }
            else
            {
                string first_item = parts[0];
                parts.RemoveAt(0);
                string rest_item = String.Join('.', parts);

                if (originDict.ContainsKey(first_item))
                {
                    object dict = originDict[first_item];
                    // If the existing entry is not a dictionary, the value is not stored.
                    if (dict is Dictionary<string, object>)
                    {
                        originDict[first_item] = ((Dictionary<string, object>)dict).GetDictionaryObject(rest_item, value);
                    }
                }
                else
                {
                    originDict[first_item] = new Dictionary<string, object>().GetDictionaryObject(rest_item, value);
                }
            }

            return originDict;
        }
    }
}
