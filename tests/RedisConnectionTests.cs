using System.Runtime.Serialization.Formatters.Binary;
using Sytevo.CommonLib.Attributes;
using Sytevo.CommonLib.Cache;
using Xunit;

/// <summary>
/// Needed for the BinaryFormatter round trip through SetBinary.
/// </summary>
[Serializable]
public class CacheNote
{
    public string Title { get; set; }
    public int Pages { get; set; }
}

public class CacheOrder
{
    public int Number { get; set; }
    [SecondaryId] public string Code { get; set; }
    public string Run { get; set; }
}

public class RedisConnectionTests
{
    /// <summary>
    /// The first 8 hex characters of a new GUID, unique to this run.
    /// </summary>
    static readonly string Run = Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// Base is a multiple of 10, so the offsets 0 to 7 used by different tests never overlap.
    /// </summary>
    static readonly int Base = Random.Shared.Next(1000, 1000000) * 10;
    readonly RedisConnection redis = new RedisConnection();

    static RedisConnectionTests()
    {
        // Runs once, before the first test in this class.
        Connect("");
        RedisConnection.SetModelConfig<CacheOrder>(o => o.Number);
    }

    static void Connect(string password) => RedisConnection.Init(0, Environment.GetEnvironmentVariable("REDIS_HOST") ?? "127.0.0.1",
        int.Parse(Environment.GetEnvironmentVariable("REDIS_PORT") ?? "6379"), password);

    [Fact]
    public void APasswordWithBracesIsPassedAsItIs()
    {
        // The braces must appear unchanged in the connection's configuration. The finally block
        // reconnects with an empty password for the other tests.
        Connect("p{0}w");
        try { using var connection = RedisConnection.Connection; Assert.Contains("password=p{0}w", connection.Configuration); }
        finally { Connect(""); }
    }

    static CacheOrder Order(int n, string code) => new CacheOrder { Number = n, Code = code, Run = Run };

    /// <summary>
    /// Drops null entries and orders from other runs, then sorts by number for a stable comparison.
    /// </summary>
    static int[] Mine(IEnumerable<CacheOrder> orders) =>
        orders.Where(o => o?.Run == Run).Select(o => o.Number).OrderBy(n => n).ToArray();

    [Fact]
    public void ValuesRoundTripAsJsonTextAndBinary()
    {
        string k = "cacheval:" + Run;
        redis.Set(k + ":note", new CacheNote { Title = "Menu", Pages = 3 });
        Assert.Equal("Menu", redis.Get<CacheNote>(k + ":note").Title);
        // SetString stores the text as it is, and both Get<string> and GetString return it with
        // its quotes and backslash unchanged.
        redis.SetString(k + ":text", @"plain ""text"" in C:\temp");
        Assert.Equal(@"plain ""text"" in C:\temp", redis.Get<string>(k + ":text"));
        Assert.Equal(@"plain ""text"" in C:\temp", redis.GetString(k + ":text"));
        // Set stores a string as JSON, and Get<string> gives back the unquoted value.
        redis.Set(k + ":json", "quoted");
        Assert.Equal("quoted", redis.Get<string>(k + ":json"));
        // A missing key gives null for both a class and a string.
        Assert.Null(redis.Get<CacheNote>(k + ":missing"));
        Assert.Null(redis.Get<string>(k + ":missing"));

        redis.SetBinary(k + ":bin", new CacheNote { Title = "Bin", Pages = 7 }, TimeSpan.FromMinutes(1));
        // SetBinary stores the BinaryFormatter bytes as base64 text with the given expiry of one
        // minute.
        var bytes = Convert.FromBase64String(redis.GetString(k + ":bin"));
        var note = (CacheNote)new BinaryFormatter().Deserialize(new MemoryStream(bytes));
        Assert.Equal(("Bin", 7), (note.Title, note.Pages));
        Assert.InRange(RedisConnection.Database.KeyTimeToLive(k + ":bin").Value, TimeSpan.FromSeconds(50), TimeSpan.FromMinutes(1));
        // Pattern deletion removes every key of this test, so none is counted afterwards.
        redis.DeleteAll(k + ":*");
        Assert.Equal(0, redis.TotalKey(k + ":*"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("cacheroot")]
    public void EntitiesAreFoundByIdAndSecondaryIdAndDeletedWithTheirIndex(string root)
    {
        // The root is made unique per run, and n is offset by 2 so the two cases never share ids.
        // With root "" the entity key is "cacheorder:" plus n, and its index key is
        // "cacheorder:code:" plus the lowercased code.
        if (root != "") root += Run;
        int n = Base + (root == "" ? 0 : 2);
        string a = "A" + Run, b = "B" + Run, prefix = (root == "" ? "" : root + ":") + "cacheorder:";
        redis.Store(root, Order(n, a));
        redis.Store(root, Order(n + 1, b), TimeSpan.FromMinutes(5));

        Assert.Equal(a, redis.GetById<CacheOrder>(root, n).Code);
        Assert.Equal(n, redis.GetBySecondId<CacheOrder>("Code", a, root).Number);
        Assert.Equal(n + 1, redis.GetBySecondId<CacheOrder>(o => o.Code, b, root).Number);
        Assert.Null(redis.GetBySecondId<CacheOrder>("Code", "none", root));
        Assert.Equal(new[] { n, n + 1 }, Mine(redis.GetAll<CacheOrder>(root)));
        // A root with nothing stored adds nothing to the list.
        Assert.Equal(new[] { n, n + 1 }, Mine(redis.GetListByRootKeys<CacheOrder>(new[] { root, "cachenone" + Run })));
        // Lookup by full keys skips a key that does not exist.
        Assert.Equal(new[] { n + 1 }, Mine(redis.GetByKeys<CacheOrder>(new List<string> { prefix + (n + 1), prefix + "0" })));
        // The expiry given to Store applies to the secondary index key too.
        Assert.True(RedisConnection.Database.KeyTimeToLive(prefix + "code:" + b.ToLower()) > TimeSpan.FromMinutes(4));

        // Deleting by secondary id removes the entity and its index key together.
        redis.DeleteBySecondId<CacheOrder>(o => o.Code, a, root);
        Assert.Null(redis.GetById<CacheOrder>(root, n));
        Assert.False(redis.IsExistedKey(prefix + "code:" + a.ToLower()));

        redis.DeleteById<CacheOrder>(n + 1, root);
        Assert.Null(redis.GetById<CacheOrder>(root, n + 1));
        Assert.False(redis.IsExistedKey(prefix + "code:" + b.ToLower()));
    }

    [Fact]
    public void KeysAreSearchedCountedAndDeletedByPattern()
    {
        string root = "cachekeys" + Run, prefix = root + ":cacheorder:";
        for (int i = 0; i < 5; i++) redis.Store(root, Order(i, "K" + i));

        // Five orders make 10 keys: each entity key plus its code index key.
        Assert.Equal(10, redis.TotalKey(root + ":*"));
        Assert.Equal(5, redis.SearchKey(prefix + "code:*").Count);
        Assert.True(redis.IsExistedKey(prefix + "3"));
        Assert.False(redis.IsExistedKey(prefix + "9"));
        Assert.Contains(prefix + "code:k4", redis.AllKeys().Select(k => k.ToString()));
        // "?" matches a single character, so only the entity keys 0 to 4 match, not the code keys.
        // The second argument caps the count, and 0 returns all matches.
        Assert.Equal(3, redis.GetListByKeyPattern<CacheOrder>(prefix + "?", 3).Count);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Mine(redis.GetListByKeyPattern<CacheOrder>(prefix + "?", 0)));

        // Removing the index keys leaves the 5 entity keys. DeleteAll<CacheOrder> then removes
        // those, and a second call on the now-empty root must not throw.
        redis.DeleteAll(prefix + "code:*");
        Assert.Equal(5, redis.TotalKey(root + ":*"));
        redis.DeleteAll<CacheOrder>(root);
        Assert.Equal(0, redis.TotalKey(root + ":*"));
        redis.DeleteAll<CacheOrder>(root);
        Assert.Empty(redis.GetListByRootKey<CacheOrder>(root));
    }

    [Fact]
    public void AcquireRunsOnlyOnAMissAndItsResultIsCached()
    {
        string k = "cacheaside:" + Run;
        int calls = 0;
        Func<CacheNote> acquire = () => new CacheNote { Title = "Made", Pages = ++calls };
        // acquire runs on the first call only, making calls 1. The second argument sets an expiry
        // of one minute.
        Assert.Equal(1, redis.Get(k, 1, acquire).Pages);
        Assert.Equal(1, redis.Get(k, 1, acquire).Pages);
        Assert.InRange(RedisConnection.Database.KeyTimeToLive(k).Value, TimeSpan.FromSeconds(50), TimeSpan.FromMinutes(1));
        // A null result from acquire is returned but not stored.
        Assert.Null(redis.Get<CacheNote>(k + ":null", 1, () => null));
        Assert.False(redis.IsExistedKey(k + ":null"));

        int n = Base + 5;
        Func<CacheOrder> load = () => { calls++; return Order(n, "C" + Run); };
        // With 0 as the expiry argument, the stored key still gets a TTL of about ten minutes, as
        // the range check below shows.
        Assert.Equal(n, redis.GetById(n, 0, load).Number);
        Assert.Equal(n, redis.GetById(n, 0, load).Number);
        // Two calls: one from acquire above and one load, so the second GetById was answered from
        // the cache.
        Assert.Equal(2, calls);
        Assert.InRange(RedisConnection.Database.KeyTimeToLive("cacheorder:" + n).Value, TimeSpan.FromMinutes(9), TimeSpan.FromMinutes(10));
        redis.Remove(k);
        redis.Remove("cacheorder:" + n);
    }

    [Fact]
    public async Task AsyncVariantsStoreReadAndAcquire()
    {
        string k = "cacheasync:" + Run, root = "cachearoot" + Run;
        int n = Base + 7, calls = 0;
        await redis.SetAsync(k, new CacheNote { Title = "Async", Pages = 4 });
        Assert.Equal(4, (await redis.GetAsync<CacheNote>(k)).Pages);
        await redis.SetBinaryAsync(k + ":bin", new CacheNote { Title = "Bin" });
        var bytes = Convert.FromBase64String(redis.GetString(k + ":bin"));
        Assert.Equal("Bin", ((CacheNote)new BinaryFormatter().Deserialize(new MemoryStream(bytes))).Title);

        // Without a root, the order is stored under "cacheorder:" plus n.
        await redis.StoreAsync(Order(n, "D" + Run));
        await redis.StoreAsync(root, Order(n + 1, "E" + Run));
        Assert.Equal(n, (await redis.GetByIdAsync<CacheOrder>(n)).Number);
        Assert.Equal(n + 1, (await redis.GetByIdAsync<CacheOrder>(root, n + 1)).Number);
        // The synchronous lookup finds the index written by StoreAsync.
        Assert.Equal(n + 1, redis.GetBySecondId<CacheOrder>(o => o.Code, "E" + Run, root).Number);

        RedisConnection.OnRedisNotResult<CacheNote> acquire = () => Task.FromResult(new CacheNote { Pages = ++calls });
        Assert.Equal(1, (await redis.GetAsync(k + ":aside", 1, acquire)).Pages);
        Assert.Equal(1, (await redis.GetAsync(k + ":aside", 1, acquire)).Pages);
        // OnRedisNotResult returns a Task, so the loader can be asynchronous.
        RedisConnection.OnRedisNotResult<CacheOrder> load = () => { calls++; return Task.FromResult(Order(n + 2, "F")); };
        Assert.Equal(n + 2, (await redis.GetByIdAsync(root, n + 2, 0, load)).Number);
        Assert.Equal(n + 2, (await redis.GetByIdAsync(root, n + 2, 0, load)).Number);
        // calls was reset to 0 in this test: one acquire run and one load.
        Assert.Equal(2, calls);

        await redis.RemoveAsync(k);
        Assert.Null(await redis.GetAsync<CacheNote>(k));
        redis.DeleteById<CacheOrder>(n);
        redis.DeleteAll(k + ":*");
        redis.DeleteAll<CacheOrder>(root);
    }
}
