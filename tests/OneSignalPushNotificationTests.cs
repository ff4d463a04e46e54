/*
 * Tests OneSignalPushNotification against a Loopback routed for onesignal.com, with the app id and
 * key read by AppConfig from a temporary file. The "AppConfig" collection is shared with
 * SinalRSenderTests, and xUnit never runs tests of one collection in parallel, so the
 * AppConfig.Init calls of these classes do not interleave.
 */
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Config;
using Sytevo.CommonLib.Notification;
using Xunit;

[Collection("AppConfig")]
public class OneSignalPushNotificationTests
{
    static Loopback Server()
    {
        var server = new Loopback((r, resp) =>
        {
            // Answers 400 when the first id is p0 or bad, which makes the first batch of the bulk
            // push fail.
            var ids = JObject.Parse(r.Body)["include_player_ids"].Select(t => (string)t).ToList();
            if (ids[0] == "p0" || ids[0] == "bad") resp.StatusCode = 400;
            return JsonConvert.SerializeObject(new { recipients = ids.Count, first = ids[0] });
        });
        server.Route("onesignal.com");
        // The file is deleted right after Init, so the pushes that follow depend on Init having
        // already read it.
        var file = Path.GetTempFileName();
        File.WriteAllText(file, "OneSignalAppId=app-9\nOneSignalAppKey=key-9");
        AppConfig.Init(file);
        File.Delete(file);
        return server;
    }

    [Fact]
    public void PushSendsBatchesOfAThousandEvenAfterAFailedOne()
    {
        using var server = Server();
        var push = new OneSignalPushNotification { title = "T", body = "<b>Sale</b> <i>today</i>", big_picture = "https://img/sale.png" };
        // 2500 distinct ids plus a repeat of p7 give 1000, 1000 and 500 ids. The first batch
        // starts with p0 and fails, yet the next two are still sent.
        for (int i = 0; i < 2500; i++) push.AddDevice("p" + i);
        push.AddDevice("p7");

        push.Push();

        var sent = server.Requests.Select(r => JObject.Parse(r.Body)).ToList();
        Assert.Equal(new[] { 1000, 1000, 500 }, sent.Select(b => b["include_player_ids"].Count()));
        Assert.Equal(2500, sent.SelectMany(b => b["include_player_ids"]).Select(t => (string)t).Distinct().Count());
        // HTML tags are stripped from body, so "<b>Sale</b> <i>today</i>" is sent as "Sale today".
        Assert.All(sent, b => Assert.Equal(("app-9", "Sale today", "T"), ((string)b["app_id"], (string)b["contents"]["en"], (string)b["headings"]["en"])));
        Assert.All(sent, b => Assert.Equal(("https://img/sale.png", "ic_stat_onesignal_default"), ((string)b["big_picture"], (string)b["large_icon"])));
        Assert.All(server.Requests, r => Assert.Equal("Basic key-9", r.Headers["Authorization"]));
    }

    [Fact]
    public void SinglePushReturnsTheReplyAndLetsAFailureThrough()
    {
        using var server = Server();
        var push = new OneSignalPushNotification { title = "T", body = "hi" };

        Assert.Equal("p42", (string)JObject.Parse(push.Push("p42"))["first"]);
        // A single push that is answered with 400 surfaces as a WebException to the caller.
        Assert.Throws<WebException>(() => push.Push("bad"));
    }
}
