/*
 * Tests the typed Get, Set, TryGetValue and GetOrCreate extensions over a MemoryDistributedCache
 * whose clock is settable, so expiry is tested by moving time forward. xUnit builds a new instance
 * per test, so each test gets an empty cache and its own clock.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Internal;
using Microsoft.Extensions.Options;
using Sytevo.CommonLib.Cache;
using Xunit;

public class DistributedCacheExtensionsTests
{
    class Clock : ISystemClock
    {
        public DateTimeOffset UtcNow { get; set; } = DateTimeOffset.UtcNow;
    }

    public class Item
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    readonly Clock clock = new Clock();
    readonly IDistributedCache cache;

    public DistributedCacheExtensionsTests()
    {
        cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions { Clock = clock }));
    }

    [Fact]
    public void StoredItemIsReadBackAndMissingOrUnreadableGiveDefault()
    {
        var stored = cache.Set("item", new Item { Name = "pen", Count = 2 });
        Assert.Equal("pen", stored.Name);
        Assert.Equal(2, cache.Get<Item>("item").Count);
        Assert.True(cache.TryGetValue("item", out Item found));
        Assert.Equal("pen", found.Name);

        // Text that does not parse and a missing key both give the type's default. TryGetValue
        // still returns true for a missing key, with a null out value.
        cache.SetString("bad", "not json");
        Assert.Null(cache.Get<Item>("bad"));
        Assert.Null(cache.Get<Item>("missing"));
        Assert.Equal(0, cache.Get<int>("missing"));
        Assert.True(cache.TryGetValue("missing", out Item none));
        Assert.Null(none);
    }

    [Fact]
    public void SetOverloadsPassTheirExpiry()
    {
        cache.Set("forever", 1);
        cache.Set("at", 2, clock.UtcNow.AddMinutes(5));
        cache.Set("in", 3, TimeSpan.FromMinutes(5));
        cache.Set("opt", 4, new DistributedCacheEntryOptions { SlidingExpiration = TimeSpan.FromMinutes(5) });
        Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { "forever", "at", "in", "opt" }.Select(cache.Get<int>));

        // Six minutes later, the absolute, relative and sliding five-minute entries have expired,
        // and only the entry without expiry still reads 1.
        clock.UtcNow = clock.UtcNow.AddMinutes(6);
        Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { "forever", "at", "in", "opt" }.Select(cache.Get<int>));
    }

    [Fact]
    public async Task FactoryRunsOnceAndANullResultIsNotStored()
    {
        int calls = 0;
        var options = new DistributedCacheEntryOptions { AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(1) };
        Item Make() => new Item { Count = ++calls };

        // calls numbers each factory run, so a repeat call returning the same Count shows the
        // factory was skipped on a hit.
        Assert.Equal(1, cache.GetOrCreate("a", options, Make).Count);
        Assert.Equal(1, cache.GetOrCreate("a", options, Make).Count);
        Assert.Equal(2, cache.GetOrCreate("b", o => { o.AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(1); return Make(); }).Count);
        Assert.Equal(2, cache.GetOrCreate("b", o => Make()).Count);
        Assert.Equal(3, (await cache.GetOrCreateAsync("c", options, () => Task.FromResult(Make()))).Count);
        Assert.Equal(3, (await cache.GetOrCreateAsync("c", options, () => Task.FromResult(Make()))).Count);
        Assert.Equal(4, (await cache.GetOrCreateAsync("d", o => Task.FromResult(Make()))).Count);
        Assert.Equal(4, (await cache.GetOrCreateAsync("d", o => Task.FromResult(Make()))).Count);

        clock.UtcNow = clock.UtcNow.AddMinutes(2);
        // a to c expire after their one minute. d's options callback set no expiry, so d survives.
        Assert.Equal(new[] { 0, 0, 0, 4 }, new[] { "a", "b", "c", "d" }.Select(k => cache.Get<Item>(k)?.Count ?? 0));

        int nulls = 0;
        // A null result is returned but not stored, so the second call runs its factory again and
        // n holds no value.
        Assert.Null(cache.GetOrCreate<Item>("n", options, () => { nulls++; return null; }));
        Assert.Null(await cache.GetOrCreateAsync<Item>("n", o => { nulls++; return Task.FromResult<Item>(null); }));
        Assert.Equal(2, nulls);
        Assert.Null(cache.GetString("n"));
    }
}
