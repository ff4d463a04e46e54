/*
 * Stores and reads typed values in an IDistributedCache as JSON strings. Set serializes with
 * Json.NET and writes through SetString, and Get reads the string back and deserializes it. The
 * GetOrCreate variants combine the two into a read-through cache that calls a factory only on a
 * miss. Every read goes through Get, which turns an empty entry or a JSON error into
 * default(TItem), so callers see a miss rather than an exception for bad stored data.
 */
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Sytevo.CommonLib.Cache
{
    public static class DistributedCacheExtensions
    {
        public static TItem Get<TItem>(this IDistributedCache cache, string key)
        {

            var value = cache.GetString(key);
            // An absent or empty entry is reported as default(TItem), the same result as a stored
            // value that fails to deserialize.
            if (value.IsNullOrEmpty()) return default(TItem);
            try
            {
                // Properties whose JSON value is null are skipped and keep whatever the TItem
                // constructor set.
                return JsonConvert.DeserializeObject<TItem>(value, new JsonSerializerSettings()
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
            }
            catch (Exception)
            {
                return default(TItem);

            }
        }

        public static TItem GetOrCreate<TItem>(this IDistributedCache cache, string key, DistributedCacheEntryOptions option, Func<TItem> factory)
        {
            var value = cache.Get<TItem>(key);
            // For a value-type TItem this test is never true, so a miss returns default and the
            // factory is not run. A null factory result is not cached, so the next call runs the
            // factory again.
            if (value == null)
            {
                value = factory();
                if (value != null) cache.Set<TItem>(key, value, option);
                return value;
            }
            return value;
        }


        public static TItem GetOrCreate<TItem>(this IDistributedCache cache, string key, Func<DistributedCacheEntryOptions, TItem> factory)
        {
            var value = cache.Get<TItem>(key);
            if (value == null)
            {
                // A fresh options object is handed to the factory so it can set expiration, and
                // Set reads it only after the factory returns.
                var option = new DistributedCacheEntryOptions();
                value = factory(option);
                if (value != null) cache.Set<TItem>(key, value, option);
                return value;
            }
            return value;
        }


        public static async Task<TItem> GetOrCreateAsync<TItem>(this IDistributedCache cache, string key, DistributedCacheEntryOptions option, Func<Task<TItem>> factory)
        {
            // Only the factory is awaited; the cache read and write use the synchronous calls.
            var value = cache.Get<TItem>(key);
            if (value == null)
            {
                value = await factory();
                if (value != null) cache.Set<TItem>(key, value, option);
                return value;
            }
            return value;
        }
        public static async Task<TItem> GetOrCreateAsync<TItem>(this IDistributedCache cache, string key, Func<DistributedCacheEntryOptions, Task<TItem>> factory)
        {
            var value = cache.Get<TItem>(key);
            if (value == null)
            {
                var option = new DistributedCacheEntryOptions();
                value = await factory(option);
                if (value != null)
                {
                    cache.Set<TItem>(key, value, option);
                }
                return value;
            }
            return value;
        }

        public static TItem Set<TItem>(this IDistributedCache cache, string key, TItem value)
        {
            // No entry options are passed here, unlike the overloads below.
            cache.SetString(key, JsonConvert.SerializeObject(value));
            return value;
        }

        public static TItem Set<TItem>(this IDistributedCache cache, string key, TItem value, DateTimeOffset absoluteExpiration)
        {
            cache.SetString(key, JsonConvert.SerializeObject(value), new DistributedCacheEntryOptions()
            {
                AbsoluteExpiration = absoluteExpiration
            });
            return value;
        }

        public static TItem Set<TItem>(this IDistributedCache cache, string key, TItem value, TimeSpan absoluteExpirationRelativeToNow)
        {
            cache.SetString(key, JsonConvert.SerializeObject(value), new DistributedCacheEntryOptions()
            {
                AbsoluteExpirationRelativeToNow = absoluteExpirationRelativeToNow
            });
            return value;
        }

        public static TItem Set<TItem>(this IDistributedCache cache, string key, TItem value, DistributedCacheEntryOptions options)
        {
            cache.SetString(key, JsonConvert.SerializeObject(value), options);
            return value;
        }
        public static bool TryGetValue<TItem>(this IDistributedCache cache, string key, out TItem value)
        {
            try
            {
                // Get already converts bad JSON into default, so this catch only sees errors
                // thrown by the cache read itself. A missing key still returns true with value set
                // to default.
                value = cache.Get<TItem>(key);
                return true;
            }
            catch (Exception)
            {
                value = default;
                return false;
            }
        }

    }
}
