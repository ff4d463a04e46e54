using System.Diagnostics;
using Sytevo.CommonLib.Performance;
using Xunit;

// Readings of this process's load need the other tests to be still: run alone
[CollectionDefinition("Performance", DisableParallelization = true)]
public class PerformanceCollection { }

[Collection("Performance")]
public class PerformanceTests
{
    static double Busy(Func<double> read)
    {
        var stop = false;
        var spinners = Enumerable.Range(0, 4 * Environment.ProcessorCount).Select(_ => new Thread(() => { while (!Volatile.Read(ref stop)) { } })).ToList();
        spinners.ForEach(t => t.Start());
        try { return read(); }
        finally { stop = true; spinners.ForEach(t => t.Join()); }
    }

    // Only processes with a session above 0 are summed, and a runner may give its children session 0:
    // the load for the total reading comes from spinners that lead sessions of their own
    static double BusyInOwnSessions(Func<double> read)
    {
        var spinners = Enumerable.Range(0, 2 * Environment.ProcessorCount).Select(_ => Process.Start("setsid", ["sh", "-c", "while :; do :; done"])).ToList();
        try { return read(); }
        finally { spinners.ForEach(p => { p.Kill(); p.WaitForExit(); }); }
    }

    [Fact]
    public void ReadingsArePercentages()
    {
        var helper = PerformanceHelper.GetInstance();
        Assert.True(Busy(() => helper.GetCurrentProcessUsage(false)) > 2);
        // A process that ends while being read is left out of the reading
        Assert.True(BusyInOwnSessions(() => { Process.Start("setsid", ["sleep", "0.05"]); return helper.GetTotalProcessUsage(false); }) > 2);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CachedReadingAveragesCachedCallsOnly(bool total)
    {
        var helper = new PerformanceHelper();
        Func<bool, double> read = cache => total ? helper.GetTotalProcessUsage(cache) : helper.GetCurrentProcessUsage(cache);
        var first = total ? BusyInOwnSessions(() => read(true)) : Busy(() => read(true));
        read(false);
        read(false);
        var second = read(true);
        Assert.InRange(second, first / 2, first / 2 + 1000);
    }

    [Fact]
    public void CachedReadingAveragesTheLastFiveOnly()
    {
        var helper = new PerformanceHelper();
        var busy = Busy(() => helper.GetCurrentProcessUsage());
        var later = Enumerable.Range(0, 5).Select(_ => helper.GetCurrentProcessUsage()).ToList().Last();
        Assert.True(later < busy / 10, $"{later} after {busy}");
    }
}
