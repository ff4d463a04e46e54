/*
 * Reads typed values from a Newtonsoft JObject without throwing, and writes values at dotted
 * paths. Each getter casts the token for the key and returns a default when the cast throws; a
 * missing key gives a null token, which the casts reject. SetDeep splits the path on dots and
 * reuses or creates the object for the first segment. It sets the rest of the path inside that
 * object, then stores the object back under the first segment.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;

public static class JObjectExtension
{
    public static void SetDeep(this JToken target, string property, JToken setTo)
    {
        try
        {
            String[] parts = property.Split('.');
            // SelectToken is given only the first segment, so each recursion level resolves one
            // step of the path.
            JToken token = target.SelectToken(parts[0]);
            // With one segment left, an existing token is replaced. Otherwise a new property is
            // appended after the last child, or added directly when the target is empty, which
            // requires the target to be a JObject.
            if (parts.Length == 1)
            {
                if (token != null)
                {
                    token.Replace(setTo);
                }
                else
                {
                    if (target.Last != null)
                    {
                        target.Last.AddAfterSelf(new JProperty(parts[0], setTo));

                    }
                    else
                    {
                        ((JObject)target).Add(new JProperty(parts[0], setTo));
                    }
                }
            }
            else
            {
                // A missing intermediate is created as an empty object. SetDeep(o, "a.b", 1) on {}
                // builds {"b":1}, then adds it under "a", giving {"a":{"b":1}}.
                if (token == null)
                {
                    token = new JObject();
                }
                SetDeep(token, String.Join(".", parts.Skip(1)), setTo);
                SetDeep(target, parts[0], token);
            }
        }
        catch (Exception)
        {

        }
    }
    public static string GetString(this JObject json, string key)
    {
        return json.GetString(key, "");
    }
    public static string GetString(this JObject json, string key, string defaultValue)
    {
        try
        {
            // A missing key and a key holding JSON null both cast to a null string, so both return
            // the default.
            var val = (string)json[key];
            return val != null ? val : defaultValue;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
    public static long GetLong(this JObject json, string key)
    {
        return json.GetLong(key, 0);
    }
    public static long GetLong(this JObject json, string key, long defaultValue)
    {
        try
        {
            // A missing key, a JSON null or a value that cannot convert to long throws inside the
            // cast, and the default is returned. The other numeric and Boolean getters follow the
            // same rule.
            var val = (long)json[key];
            return val;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
    public static float GetFloat(this JObject json, string key)
    {
        return json.GetFloat(key, 0);
    }
    public static float GetFloat(this JObject json, string key, float defaultValue)
    {
        try
        {
            var val = (float)json[key];
            return val;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
    public static double GetDouble(this JObject json, string key)
    {
        return json.GetDouble(key, 0);
    }
    public static double GetDouble(this JObject json, string key, double defaultValue)
    {
        try
        {
            var val = (double)json[key];
            return val;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
    public static int GetInt(this JObject json, string key)
    {
        return json.GetInt(key, 0);
    }
    public static int GetInt(this JObject json, string key, int defaultValue)
    {
        try
        {
            // A number too large for int makes the conversion throw, so it also returns the
            // default.
            var val = (int)json[key];
            return val;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
    public static bool GetBoolean(this JObject json, string key)
    {
        return json.GetBoolean(key, false);
    }
    public static bool GetBoolean(this JObject json, string key, bool defaultValue)
    {
        try
        {
            var val = (bool)json[key];
            return val;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
    public static bool HasKey(this JObject json, string key)
    {
        // A key present with a JSON null value still counts as present, because the indexer
        // returns a null-typed JValue rather than null.
        return json[key] != null;
    }
}
