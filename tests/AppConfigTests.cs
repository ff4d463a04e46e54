/*
 * Tests the settings loader: Init loads a key=value file into the state behind Get and the typed
 * properties, while ParseConfig only returns a file's pairs. Write puts each file in the temp
 * folder, and the test deletes it after parsing. The shared collection name runs these tests one
 * after another, since Init changes global state.
 */
using Sytevo.CommonLib.Config;
using Xunit;

[Collection("AppConfig")]
public class AppConfigTests
{
    internal static string Write(params string[] lines)
    {
        var path = Path.Combine(Path.GetTempPath(), $"appconfig-{Guid.NewGuid():N}.conf");
        File.WriteAllLines(path, lines);
        return path;
    }

    [Fact]
    public void InitReadsSettingsFile()
    {
        // Expected results: the # line is skipped, values are trimmed and split at the first '='
        // only, and a line without '=' adds nothing. TRUE reads as true, and the unparseable
        // CloudPort falls back to 5002.
        var path = Write("# ApiPort=1", "ApiLink = http://api.test/?a=b=c ", "ApiPort=6001", "no setting here", "MongoIsReplicaSet= TRUE", "CloudPort=abc");
        AppConfig.Init(path);
        File.Delete(path);

        Assert.Equal("http://api.test/?a=b=c", AppConfig.Get("ApiLink"));
        Assert.Equal("http://api.test/?a=b=c", AppConfig.ApiLink);
        Assert.Equal(6001, AppConfig.ApiPort);
        Assert.True(AppConfig.MongoIsReplicaSet);
        Assert.Equal(5002, AppConfig.CloudPort);
        Assert.Equal("appreport", AppConfig.InfluxDbName);
        Assert.Equal("shopcard", AppConfig.ShopCardFolder);
        Assert.Null(AppConfig.MongoReplicaSetName);
        Assert.Throws<KeyNotFoundException>(() => AppConfig.RootFolder);
        Assert.Throws<KeyNotFoundException>(() => AppConfig.Get("no setting here"));
    }

    [Fact]
    public void ParseConfigLeavesSettingsAlone()
    {
        var mine = Write("ServerName=mine");
        var other = Write("#c", "ServerName = other", "Key=x=y");
        AppConfig.Init(mine);
        var parsed = AppConfig.ParseConfig(other);
        File.Delete(mine);
        File.Delete(other);

        // Pairs are trimmed and split at the first '=', as with Init, but the settings loaded from
        // mine stay in place.
        Assert.Equal(new Dictionary<string, string> { ["ServerName"] = "other", ["Key"] = "x=y" }, parsed);
        Assert.Equal("mine", AppConfig.ServerName);
    }

    [Fact]
    public void RepeatedKeyFails()
    {
        // A key given twice makes ParseConfig throw ArgumentException rather than keep either
        // value.
        var path = Write("A=1", "A=2");
        Assert.Throws<ArgumentException>(() => AppConfig.ParseConfig(path));
        File.Delete(path);
    }
}
