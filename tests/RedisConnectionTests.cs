using System.Runtime.Serialization.Formatters.Binary;
using Sytevo.CommonLib.Attributes;
using Sytevo.CommonLib.Cache;
using Xunit;

[Serializable]
public class J17Note
{
    public string Title { get; set; }
    public int Pages { get; set; }
}

public class J17Order
{
    public int Number { get; set; }
    [SecondaryId] public string Code { get; set; }
    public string Run { get; set; }
}

public class RedisConnectionTests
{
    static readonly string Run = Guid.NewGuid().ToString("N")[..8];
    static readonly int Base = Random.Shared.Next(1000, 1000000) * 10;
    readonly RedisConnection redis = new RedisConnection();

    static RedisConnectionTests()
    {
        Connect("");
        RedisConnection.SetModelConfig<J17Order>(o => o.Number);
    }

    static void Connect(string password) => RedisConnection.Init(0, Environment.GetEnvironmentVariable("REDIS_HOST") ?? "127.0.0.1",
        int.Parse(Environment.GetEnvironmentVariable("REDIS_PORT") ?? "6379"), password);

    [Fact]
    public void APasswordWithBracesIsPassedAsItIs()
    {
        Connect("p{0}w");
        try { using var connection = RedisConnection.Connection; Assert.Contains("password=p{0}w", connection.Configuration); }
        finally { Connect(""); }
    }

    static J17Order Order(int n, string code) => new J17Order { Number = n, Code = code, Run = Run };

    static int[] Mine(IEnumerable<J17Order> orders) =>
        orders.Where(o => o?.Run == Run).Select(o => o.Number).OrderBy(n => n).ToArray();

    [Fact]
    public void ValuesRoundTripAsJsonTextAndBinary()
    {
        string k = "j17val:" + Run;
        redis.Set(k + ":note", new J17Note { Title = "Menu", Pages = 3 });
        Assert.Equal("Menu", redis.Get<J17Note>(k + ":note").Title);
        redis.SetString(k + ":text", @"plain ""text"" in C:\temp");
        Assert.Equal(@"plain ""text"" in C:\temp", redis.Get<string>(k + ":text"));
        Assert.Equal(@"plain ""text"" in C:\temp", redis.GetString(k + ":text"));
        redis.Set(k + ":json", "quoted");
        Assert.Equal("quoted", redis.Get<string>(k + ":json"));
        Assert.Null(redis.Get<J17Note>(k + ":missing"));
        Assert.Null(redis.Get<string>(k + ":missing"));

        redis.SetBinary(k + ":bin", new J17Note { Title = "Bin", Pages = 7 }, TimeSpan.FromMinutes(1));
        var bytes = Convert.FromBase64String(redis.GetString(k + ":bin"));
        var note = (J17Note)new BinaryFormatter().Deserialize(new MemoryStream(bytes));
        Assert.Equal(("Bin", 7), (note.Title, note.Pages));
        Assert.InRange(RedisConnection.Database.KeyTimeToLive(k + ":bin").Value, TimeSpan.FromSeconds(50), TimeSpan.FromMinutes(1));
        redis.DeleteAll(k + ":*");
        Assert.Equal(0, redis.TotalKey(k + ":*"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("j17root")]
    public void EntitiesAreFoundByIdAndSecondaryIdAndDeletedWithTheirIndex(string root)
    {
        if (root != "") root += Run;
        int n = Base + (root == "" ? 0 : 2);
        string a = "A" + Run, b = "B" + Run, prefix = (root == "" ? "" : root + ":") + "j17order:";
        redis.Store(root, Order(n, a));
        redis.Store(root, Order(n + 1, b), TimeSpan.FromMinutes(5));

        Assert.Equal(a, redis.GetById<J17Order>(root, n).Code);
        Assert.Equal(n, redis.GetBySecondId<J17Order>("Code", a, root).Number);
        Assert.Equal(n + 1, redis.GetBySecondId<J17Order>(o => o.Code, b, root).Number);
        Assert.Null(redis.GetBySecondId<J17Order>("Code", "none", root));
        Assert.Equal(new[] { n, n + 1 }, Mine(redis.GetAll<J17Order>(root)));
        Assert.Equal(new[] { n, n + 1 }, Mine(redis.GetListByRootKeys<J17Order>(new[] { root, "j17none" + Run })));
        Assert.Equal(new[] { n + 1 }, Mine(redis.GetByKeys<J17Order>(new List<string> { prefix + (n + 1), prefix + "0" })));
        Assert.True(RedisConnection.Database.KeyTimeToLive(prefix + "code:" + b.ToLower()) > TimeSpan.FromMinutes(4));

        redis.DeleteBySecondId<J17Order>(o => o.Code, a, root);
        Assert.Null(redis.GetById<J17Order>(root, n));
        Assert.False(redis.IsExistedKey(prefix + "code:" + a.ToLower()));

        redis.DeleteById<J17Order>(n + 1, root);
        Assert.Null(redis.GetById<J17Order>(root, n + 1));
        Assert.False(redis.IsExistedKey(prefix + "code:" + b.ToLower()));
    }

    [Fact]
    public void KeysAreSearchedCountedAndDeletedByPattern()
    {
        string root = "j17keys" + Run, prefix = root + ":j17order:";
        for (int i = 0; i < 5; i++) redis.Store(root, Order(i, "K" + i));

        Assert.Equal(10, redis.TotalKey(root + ":*"));
        Assert.Equal(5, redis.SearchKey(prefix + "code:*").Count);
        Assert.True(redis.IsExistedKey(prefix + "3"));
        Assert.False(redis.IsExistedKey(prefix + "9"));
        Assert.Contains(prefix + "code:k4", redis.AllKeys().Select(k => k.ToString()));
        Assert.Equal(3, redis.GetListByKeyPattern<J17Order>(prefix + "?", 3).Count);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Mine(redis.GetListByKeyPattern<J17Order>(prefix + "?", 0)));

        redis.DeleteAll(prefix + "code:*");
        Assert.Equal(5, redis.TotalKey(root + ":*"));
        redis.DeleteAll<J17Order>(root);
        Assert.Equal(0, redis.TotalKey(root + ":*"));
        redis.DeleteAll<J17Order>(root);
        Assert.Empty(redis.GetListByRootKey<J17Order>(root));
    }

    [Fact]
    public void AcquireRunsOnlyOnAMissAndItsResultIsCached()
    {
        string k = "j17aside:" + Run;
        int calls = 0;
        Func<J17Note> acquire = () => new J17Note { Title = "Made", Pages = ++calls };
        Assert.Equal(1, redis.Get(k, 1, acquire).Pages);
        Assert.Equal(1, redis.Get(k, 1, acquire).Pages);
        Assert.InRange(RedisConnection.Database.KeyTimeToLive(k).Value, TimeSpan.FromSeconds(50), TimeSpan.FromMinutes(1));
        Assert.Null(redis.Get<J17Note>(k + ":null", 1, () => null));
        Assert.False(redis.IsExistedKey(k + ":null"));

        int n = Base + 5;
        Func<J17Order> load = () => { calls++; return Order(n, "C" + Run); };
        Assert.Equal(n, redis.GetById(n, 0, load).Number);
        Assert.Equal(n, redis.GetById(n, 0, load).Number);
        Assert.Equal(2, calls);
        Assert.InRange(RedisConnection.Database.KeyTimeToLive("j17order:" + n).Value, TimeSpan.FromMinutes(9), TimeSpan.FromMinutes(10));
        redis.Remove(k);
        redis.Remove("j17order:" + n);
    }

    [Fact]
    public async Task AsyncVariantsStoreReadAndAcquire()
    {
        string k = "j17async:" + Run, root = "j17aroot" + Run;
        int n = Base + 7, calls = 0;
        await redis.SetAsync(k, new J17Note { Title = "Async", Pages = 4 });
        Assert.Equal(4, (await redis.GetAsync<J17Note>(k)).Pages);
        await redis.SetBinaryAsync(k + ":bin", new J17Note { Title = "Bin" });
        var bytes = Convert.FromBase64String(redis.GetString(k + ":bin"));
        Assert.Equal("Bin", ((J17Note)new BinaryFormatter().Deserialize(new MemoryStream(bytes))).Title);

        await redis.StoreAsync(Order(n, "D" + Run));
        await redis.StoreAsync(root, Order(n + 1, "E" + Run));
        Assert.Equal(n, (await redis.GetByIdAsync<J17Order>(n)).Number);
        Assert.Equal(n + 1, (await redis.GetByIdAsync<J17Order>(root, n + 1)).Number);
        Assert.Equal(n + 1, redis.GetBySecondId<J17Order>(o => o.Code, "E" + Run, root).Number);

        RedisConnection.OnRedisNotResult<J17Note> acquire = () => Task.FromResult(new J17Note { Pages = ++calls });
        Assert.Equal(1, (await redis.GetAsync(k + ":aside", 1, acquire)).Pages);
        Assert.Equal(1, (await redis.GetAsync(k + ":aside", 1, acquire)).Pages);
        RedisConnection.OnRedisNotResult<J17Order> load = () => { calls++; return Task.FromResult(Order(n + 2, "F")); };
        Assert.Equal(n + 2, (await redis.GetByIdAsync(root, n + 2, 0, load)).Number);
        Assert.Equal(n + 2, (await redis.GetByIdAsync(root, n + 2, 0, load)).Number);
        Assert.Equal(2, calls);

        await redis.RemoveAsync(k);
        Assert.Null(await redis.GetAsync<J17Note>(k));
        redis.DeleteById<J17Order>(n);
        redis.DeleteAll(k + ":*");
        redis.DeleteAll<J17Order>(root);
    }
}
