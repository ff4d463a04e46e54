/*
 * Redis cache access configured once through static state: Init records the database index and a
 * lazy multiplexer, and every instance member reaches Redis through the static Database and
 * Connection, so Init must run first. Objects are stored as JSON strings under lower-case keys
 * built by KeyStore as "rootkey:typename:id". Store also writes secondary index keys mapping
 * "field:value" to the entity id, which GetBySecondId follows and DeleteById removes. The
 * overloads taking an acquire callback read the cache and, on a miss, load and cache the value.
 * Pattern searches scan the first endpoint's server with a page size of 250.
 */
using Newtonsoft.Json;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using ServiceStack;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Sytevo.CommonLib.Images;

namespace Sytevo.CommonLib.Cache
{
    public class RedisConnection
    {
        #region Redis Utility
        /// <summary>
        /// Database index set by Init and shared by every instance; used both for reads and writes
        /// and for each key scan.
        /// </summary>
        private static int Db { get; set; }

        //Kết nối với 1 Redis server
        private static Lazy<ConnectionMultiplexer> lazyConnection;


        /// <summary>
        /// Only stores settings and a factory, so no connection is opened until Connection is first
        /// read; calling it again replaces the lazy value for later callers.
        /// </summary>
        public static void Init(int _db, string host, int port, string pass)
        {
            Db = _db;

            lazyConnection = new Lazy<ConnectionMultiplexer>(() =>
            {
                // ConnectTimeout is in milliseconds; abortConnect=false lets Connect return even
                // when the server is unreachable, and allowAdmin=true enables commands the library
                // treats as administrative.
                string connectStr = String.Format("{0}:{1},password={2},ConnectTimeout=3000,abortConnect=false,allowAdmin=true", host, port, pass);
                Console.WriteLine("Connect to RedisDB: " + String.Format("{0}:{1}", host, port));
                return ConnectionMultiplexer.Connect(connectStr);
            });
        }


        /// <summary>
        /// Example: User with Id 5 and secondary property Email "A@b" removes "user:email:a@b" and
        /// then "user:5"; if the entity is missing or expired, its index keys cannot be found and
        /// stay.
        /// </summary>
        public void DeleteById<T>(object Id, string RootKey = "")
        {
            string key = KeyStore<T>(RootKey, Id);

            var SecondKeys = ObjectExtention.GetSecondKeys<T>();
            if (SecondKeys.Count > 0)
            {
                // Read before the main key is removed, since the secondary field values come only
                // from the stored entity.
                T data = GetById<T>(RootKey, Id);
                if (data != null)
                {
                    foreach (var skey in SecondKeys)
                    {
                        object keyvalue = data.GetFieldValue(skey, true);
                        string secondkey = KeyStore<T>(RootKey, skey + ":" + keyvalue?.ToString());
                        Remove(secondkey);
                    }
                }
            }
            Remove(key);
        }
        public void DeleteAll<T>()
        {
            DeleteAll<T>("");
        }
        /// <summary>
        /// Pattern is "rootkey:typename:*" in lower case, so it also matches this type's secondary
        /// index keys.
        /// </summary>
        public void DeleteAll<T>(string RootKey)
        {
            string keys = KeyStore<T>(RootKey, "*");
            var endpoint = Connection.GetEndPoints().First();
            var server = Connection.GetServer(endpoint);
            RedisKey[] redisKeys = server.Keys(Db, keys, 250).ToArray();
            Database.KeyDelete(redisKeys);
        }
        /// <summary>
        /// The template is used as given, without lowercasing, while keys written by Store are
        /// lower case.
        /// </summary>
        public void DeleteAll(string KeyTemplate)
        {
            var endpoint = Connection.GetEndPoints().First();
            var server = Connection.GetServer(endpoint);
            RedisKey[] redisKeys = server.Keys(Db, KeyTemplate, 250).ToArray();
            Database.KeyDelete(redisKeys);
        }
        /// <summary>
        /// Results are concatenated in root key order with no de-duplication, each root capped at
        /// the default 1000 keys.
        /// </summary>
        public List<T> GetListByRootKeys<T>(IEnumerable<string> RootKeys)
        {
            List<T> result = new List<T>();
            foreach (var rootkey in RootKeys)
            {
                result.AddRange(this.GetListByRootKey<T>(rootkey));
            }
            return result;
        }
        /// <summary>
        /// A limit of 0 or less reads every matching key; otherwise which keys are kept depends on
        /// scan order.
        /// </summary>
        public List<T> GetListByKeyPattern<T>(string KeyPattern, int limit = 1000)
        {
            var keys = SearchKey(KeyPattern);
            List<T> rs = new List<T>();
            if (keys.Count > 0)
            {
                if (limit > 0)
                {
                    rs = GetByKeys<T>(keys.Take(limit).ToList());
                }
                else
                    rs = GetByKeys<T>(keys);
            }
            return rs;
        }
        /// <summary>
        /// Same as GetListByKeyPattern but returns raw string values, skipping keys with no value.
        /// </summary>
        public List<string> GetListStringByKeyPattern(string KeyPattern, int limit = 1000)
        {
            var keys = SearchKey(KeyPattern);
            List<string> rs = new List<string>();
            if (keys.Count > 0)
            {
                if (limit > 0)
                {
                    rs = GetListStringByKeys(keys.Take(limit).ToList());
                }
                else
                    rs = GetListStringByKeys(keys);
            }
            return rs;
        }
        /// <summary>
        /// Uses the default cap of 1000, unlike GetAll whose default of 0 reads all.
        /// </summary>
        public List<T> GetListByRootKey<T>(string RootKey)
        {
            string keys = KeyStore<T>(RootKey, "*");
            return GetListByKeyPattern<T>(keys);
        }
        /// <summary>
        /// Cache-aside: a miss or empty value calls acquire and caches any non-null result, for
        /// timeInMinute minutes or TTL (10 minutes) when it is 0 or less. Any exception inside,
        /// including from the first acquire or from Set, runs acquire again, and a second failure
        /// propagates.
        /// </summary>
        public T Get<T>(string key, int timeInMinute, Func<T> acquire)
        {
            T result = default(T);
            try
            {
                result = Get<T>(key);
                if (result.IsNullOrEmpty())
                {
                    result = acquire();
                    if (result != null)
                    {
                        if (timeInMinute <= 0)
                        {
                            Set(key, result, TTL);
                        }
                        else
                            Set(key, result, TimeSpan.FromMinutes(timeInMinute));
                    }
                }
            }
            catch
            {
                result = acquire();
            }
            return result;
        }
        /// <summary>
        /// Async form of the cache-aside Get above, with the same TTL rule and the same second call
        /// to acquire on any exception.
        /// </summary>
        public async Task<T> GetAsync<T>(string key, int timeInMinute, OnRedisNotResult<T> acquire)
        {
            T result = default(T);
            try
            {
                result = await GetAsync<T>(key);
                if (result.IsNullOrEmpty())
                {
                    result = await acquire();
                    if (result != null)
                    {
                        if (timeInMinute <= 0)
                        {
                            await SetAsync(key, result, TTL);
                        }
                        else
                            await SetAsync(key, result, TimeSpan.FromMinutes(timeInMinute));
                    }
                }
            }
            catch
            {
                result = await acquire();
            }
            return result;
        }
        public delegate Task<T> OnRedisNotResult<T>();
        #endregion

        #region Cơ chế Cache riêng
        /// <summary>
        /// Stores the text raw, without JSON quotes; Get&lt;string&gt; compensates when reading it
        /// back.
        /// </summary>
        public void SetString(string key, string value, TimeSpan? timespan = null)
        {
            Database.StringSet(key, value, timespan);
        }
        /// <summary>
        /// A null timespan stores the value with no expiry.
        /// </summary>
        public void Set<T>(string key, T value, TimeSpan? timespan = null)
        {
            var strValue = JsonConvert.SerializeObject(value);
            Database.StringSet(key, strValue, timespan);
        }
        public async Task SetAsync<T>(string key, T value, TimeSpan? timespan = null)
        {
            var strValue = JsonConvert.SerializeObject(value);
            await Database.StringSetAsync(key, strValue, timespan);
        }
        /// <summary>
        /// Stores the Base64 text of BinaryFormatter output, not JSON, so it does not round-trip
        /// through Get&lt;T&gt; for non-string T.
        /// </summary>
        public void SetBinary<T>(string key, T value, TimeSpan? timespan = null)
        {
            var strValue = BinarySerialize(value);
            Database.StringSet(key, strValue, timespan);
        }
        public async Task SetBinaryAsync<T>(string key, T value, TimeSpan? timespan = null)
        {
            var strValue = BinarySerialize(value);
            await Database.StringSetAsync(key, strValue, timespan);
        }
        public void Remove(string key)
        {
            Database.KeyDelete(key);
        }
        public async Task RemoveAsync(string key)
        {
            await Database.KeyDeleteAsync(key);
        }
        /// <summary>
        /// Throws a SerializationException when the object graph has a type not marked
        /// serializable.
        /// </summary>
        private static string BinarySerialize(object toSerialize)
        {
            using (var mStream = new MemoryStream())
            {
                Formatter.Serialize(mStream, toSerialize);
                byte[] anArray = mStream.ToArray();
                return Convert.ToBase64String(anArray);
            }
        }
        #endregion

        #region Redis API 

        /// <summary>
        /// Registers with ServiceStack how to read the id of T, which GetId then uses through
        /// IdUtils.
        /// </summary>
        public static void SetModelConfig<T>(Func<T, object> getIdFn)
        {
            //thiết lập Id key duy nhất
            ModelConfig<T>.Id(x => getIdFn(x));
        }
        public void Store<T>(T entity, TimeSpan? ExpiredTime = null)
        {
            Store<T>("", entity, ExpiredTime);
        }
        public async Task StoreAsync<T>(T entity, TimeSpan? ExpiredTime = null)
        {
            await StoreAsync<T>("", entity, ExpiredTime);
        }
        /// <summary>
        /// Example: RootKey "Shop", Product with id 7 and secondary property Code "X1" writes
        /// "shop:product:code:x1" holding 7, then "shop:product:7" holding the entity JSON, both
        /// with the same expiry.
        /// </summary>
        public void Store<T>(string RootKey, T entity, TimeSpan? ExpiredTime = null)
        {
            object Id = GetId(entity);

            //Tìm cách gắn các Id thứ cấp để query dữ liệu
            var SecondKeys = ObjectExtention.GetSecondKeys<T>();
            if (SecondKeys.Count > 0)
            {
                foreach (var key in SecondKeys)
                {
                    object keyvalue = entity.GetFieldValue(key, true);
                    string secondkey = KeyStore<T>(RootKey, key + ":" + keyvalue?.ToString());
                    // The id is stored as JSON, so a string id keeps its quotes and Get<string>
                    // parses it back.
                    Set(secondkey, Id, ExpiredTime);
                }
            }
            //Lưu toàn bộ đối tượng.
            string Key = KeyStore<T>(RootKey, GetId(entity));
            Set(Key, entity, ExpiredTime);
        }
        /// <summary>
        /// Index keys are written one after another before the entity, as in the synchronous Store.
        /// </summary>
        public async Task StoreAsync<T>(string RootKey, T entity, TimeSpan? ExpiredTime = null)
        {
            object Id = GetId(entity);

            //Tìm cách gắn các Id thứ cấp để query dữ liệu
            var SecondKeys = ObjectExtention.GetSecondKeys<T>();
            if (SecondKeys.Count > 0)
            {
                foreach (var key in SecondKeys)
                {
                    object keyvalue = entity.GetFieldValue(key, true);
                    string secondkey = KeyStore<T>(RootKey, key + ":" + keyvalue?.ToString());
                    await SetAsync(secondkey, Id, ExpiredTime);
                }
            }
            //Lưu toàn bộ đối tượng.
            string Key = KeyStore<T>(RootKey, GetId(entity));
            await SetAsync(Key, entity, ExpiredTime);
        }
        /// <summary>
        /// One round trip per key; keys that are missing or fail to parse are skipped, and order
        /// follows the input list.
        /// </summary>
        public List<T> GetByKeys<T>(List<string> keys)
        {
            var lstEq = new List<T>();
            foreach (var key in keys)
            {
                var item = Get<T>(key);
                if (item != null)
                {
                    lstEq.Add(item);
                }
            }
            return lstEq;
        }
        public List<string> GetListStringByKeys(List<string> keys)
        {
            var lstEq = new List<string>();
            foreach (var key in keys)
            {
                var item = GetString(key);
                if (item != null)
                {
                    lstEq.Add(item);
                }
            }
            return lstEq;
        }
        /// <summary>
        /// The key is treated as a glob pattern, and the whole scan is counted, not stopped at the
        /// first match.
        /// </summary>
        public bool IsExistedKey(string key)
        {
            var endpoint = Connection.GetEndPoints().First();
            var server = Connection.GetServer(endpoint);
            return server.Keys(Db, key, 250).Count() > 0;
        }
        /// <summary>
        /// Redis pattern matching is case-sensitive, so patterns for keys from KeyStore must be
        /// lower case.
        /// </summary>
        public List<string> SearchKey(string Template)
        {
            var endpoint = Connection.GetEndPoints().First();
            var server = Connection.GetServer(endpoint);
            return server.Keys(Db, Template, 250).Select(s => s.ToString()).ToList();
        }
        /// <summary>
        /// Returned lazily; each enumeration runs a new scan of the selected database.
        /// </summary>
        public IEnumerable<RedisKey> AllKeys()
        {
            var endpoint = Connection.GetEndPoints().First();
            var server = Connection.GetServer(endpoint);
            return server.Keys(Db, pageSize: 250);
        }

        /// <summary>
        /// Counts by scanning every matching key.
        /// </summary>
        public int TotalKey(string Template)
        {
            var endpoint = Connection.GetEndPoints().First();
            var server = Connection.GetServer(endpoint);
            return server.Keys(Db, pattern: Template, pageSize: 250).Count();
        }
        #endregion

        #region Redis Extention, lưu những request hay sử dụng
        public static object GetId<T>(T data)
        {
            return IdUtils.GetId(data);
        }
        /// <summary>
        /// Example: RootKey "" with Order and Id 12 gives "order:12"; RootKey "Shop" gives
        /// "shop:order:12". The id and any secondary value are lowercased too, so lookups by value
        /// ignore case.
        /// </summary>
        private string KeyStore<T>(string RootKey, object Id)
        {
            string Key = "";
            if (string.IsNullOrEmpty(RootKey))
            {
                Key = String.Join(":", new[] { typeof(T).Name, Id });
            }
            else
            {
                Key = String.Join(":", new[] { RootKey, typeof(T).Name, Id });
            }
            return Key.ToLower();
        }
        /// <summary>
        /// Returns null when the key does not exist.
        /// </summary>
        public string GetString(string key)
        {
            var ret = (string)Database.StringGet(key);

            return ret;
        }
        /// <summary>
        /// A missing key gives a null string, which throws inside the try, so absence and
        /// unparsable data both return default(T).
        /// </summary>
        public T Get<T>(string key)
        {
            try
            {
                var ret = (string)Database.StringGet(key);
                // String values written by SetString have no JSON quotes; they are quoted and
                // escaped so JsonConvert reads them back as the same string.
                if (typeof(T).Name.ToLower() == "string" && !ret.StartsWith("\""))
                {
                    // Example: a stored raw abc becomes "abc" with quotes and deserializes to abc;
                    // a value already starting with a quote is read as JSON as is.
                    ret = JsonConvert.ToString(ret);
                }
                // Ignoring nulls keeps a property's initialized value when the JSON holds null for
                // it.
                T obj = JsonConvert.DeserializeObject<T>(ret, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                return obj;
            }
            catch
            {
                return default(T);
            }
        }
        /// <summary>
        /// Does not add the quoting that Get applies, so for string T only JSON-quoted values
        /// parse; anything else returns default(T).
        /// </summary>
        public async Task<T> GetAsync<T>(string key)
        {
            try
            {
                var value = await Database.StringGetAsync(key);
                var strValue = (string)value;
                T obj = JsonConvert.DeserializeObject<T>(strValue, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                return obj;
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        #endregion

        #region Redis Connection Utility
        /// <summary>
        /// Each access fetches the database for Db from the shared multiplexer; before Init,
        /// lazyConnection is null and this throws.
        /// </summary>
        public static IDatabase Database => Connection.GetDatabase(Db);
        public static ConnectionMultiplexer Connection => lazyConnection.Value;
        #endregion

        #region Ứng dụng trong team, yêu cầu cấu hình 2 key đã set ở Key
        /// <summary>
        /// The property name taken from the lambda must match the one Store used when writing the
        /// index key.
        /// </summary>
        public T GetBySecondId<T>(Expression<Func<T, string>> memberAccess, object keyvalue, string RootKey = "")
        {
            var keyname = memberAccess.GetMemberName();
            return GetBySecondId<T>(keyname, keyvalue, RootKey);
        }
        /// <summary>
        /// If the index key is missing or empty nothing is deleted; otherwise DeleteById re-reads
        /// the entity and removes all of its index keys along with it.
        /// </summary>
        public void DeleteBySecondId<T>(Expression<Func<T, string>> memberAccess, object Id, string RootKey = "")
        {
            var keyname = memberAccess.GetMemberName();
            string SecondKey = KeyStore<T>(RootKey, keyname + ":" + Id);
            string PrimaryKey = Get<string>(SecondKey);
            if (!string.IsNullOrEmpty(PrimaryKey))
            {
                Remove(SecondKey);
                DeleteById<T>(PrimaryKey, RootKey);
            }
        }
        public T GetBySecondId<T>(string keyName, object keyvalue, string RootKey = "")
        {
            string key = KeyStore<T>(RootKey, keyName + ":" + keyvalue);
            string PrimaryKey = Get<string>(key);
            // Only null is treated as absent; an empty string still leads to a second lookup.
            if (PrimaryKey != null)
            {
                string keystore = KeyStore<T>(RootKey, PrimaryKey);
                return Get<T>(keystore);
            }
            else
                return default(T);
        }
        #endregion

        #region Level 1 - Lưu trực tiếp dữ liệu
        /// <summary>
        /// Overloads without a RootKey use an empty one, which drops the root segment from the key.
        /// </summary>
        public T GetById<T>(object id)
        {
            return GetById<T>("", id);
        }
        public async Task<T> GetByIdAsync<T>(object id)
        {
            return await GetByIdAsync<T>("", id);
        }
        public T GetById<T>(object Id, int timeInMinute, Func<T> acquire)
        {
            return GetById<T>("", Id, timeInMinute, acquire);
        }
        public async Task<T> GetByIdAsync<T>(object Id, int timeInMinute, OnRedisNotResult<T> acquire)
        {
            return await GetByIdAsync<T>("", Id, timeInMinute, acquire);
        }
        public T GetById<T>(string RootKey, object Id)
        {
            string Key = KeyStore<T>(RootKey, Id);
            return Get<T>(Key);
        }
        /// <summary>
        /// A limit of 0 reads every stored entity of the type.
        /// </summary>
        public List<T> GetAll<T>(int limit = 0)
        {
            return GetAll<T>("", limit);
        }
        public List<T> GetAll<T>(string RootKey, int limit = 0)
        {
            string keys = KeyStore<T>(RootKey, "*");
            return GetListByKeyPattern<T>(keys, limit);
        }
        public async Task<T> GetByIdAsync<T>(string RootKey, object Id)
        {
            string Key = KeyStore<T>(RootKey, Id);
            return await GetAsync<T>(Key);
        }
        /// <summary>
        /// Unlike Get with acquire there is no try here, so acquire runs at most once and errors
        /// from it or from Set propagate; empty results are not cached.
        /// </summary>
        public T GetById<T>(string RootKey, object Id, int timeInMinute, Func<T> acquire)
        {
            string Key = KeyStore<T>(RootKey, Id);

            T result = GetById<T>(RootKey, Id);
            if (result.IsNullOrEmpty())
            {
                result = acquire();
                if (!result.IsNullOrEmpty())
                {
                    if (timeInMinute <= 0)
                    {
                        Set(Key, result, TTL);
                    }
                    else
                        Set(Key, result, TimeSpan.FromMinutes(timeInMinute));
                }

            }
            return result;
        }
        /// <summary>
        /// Async form of the loader above, with the same caching rule and no retry of acquire.
        /// </summary>
        public async Task<T> GetByIdAsync<T>(string RootKey, object Id, int timeInMinute, OnRedisNotResult<T> acquire)
        {
            string Key = KeyStore<T>(RootKey, Id);
            T entity = await GetByIdAsync<T>(RootKey, Id);
            if (entity.IsNullOrEmpty())
            {
                entity = await acquire();
                if (!entity.IsNullOrEmpty())
                {
                    if (timeInMinute <= 0)
                    {
                        await SetAsync(Key, entity, TTL);
                    }
                    else
                        await SetAsync(Key, entity, TimeSpan.FromMinutes(timeInMinute));
                }
            }
            return entity;
        }
        #endregion

        /// <summary>
        /// One formatter instance shared by all calls to BinarySerialize.
        /// </summary>
        private static readonly BinaryFormatter Formatter = new BinaryFormatter();
        /// <summary>
        /// Default expiry used by the acquire overloads when timeInMinute is 0 or less.
        /// </summary>
        private static TimeSpan TTL = TimeSpan.FromMinutes(10);
    }
}
