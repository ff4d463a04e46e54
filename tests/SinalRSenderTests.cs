/*
 * Checks SinalRSender's four send calls against a Loopback whose URL is written into config as
 * NotifyServer. The reply echoes the path, ids and message, so the test sees exactly what was
 * posted. The test shares the AppConfig collection with OneSignalPushNotificationTests, so their
 * Init calls do not interleave.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Config;
using Sytevo.CommonLib.Notification;
using Xunit;

[Collection("AppConfig")]
public class SinalRSenderTests
{
    [Theory]
    [InlineData("chat", 1)]
    [InlineData("chat", 3)]
    [InlineData("notify", 1)]
    [InlineData("notify", 3)]
    public void PostsIdsAndTheSerializedPayloadToItsEndpoint(string kind, int count)
    {
        using var server = new Loopback((r, _) =>
        {
            var sent = JsonConvert.DeserializeObject<SinalRMessageRequest>(r.Body);
            return JsonConvert.SerializeObject(new { path = r.Url.AbsolutePath, ids = sent.ToIds, message = sent.Message });
        });
        var file = Path.GetTempFileName();
        // The trailing slash is trimmed, so the base URL ends without one.
        File.WriteAllText(file, "NotifyServer=" + server.Url.TrimEnd('/'));
        AppConfig.Init(file);
        File.Delete(file);
        var ids = Enumerable.Range(1, count).Select(i => "u" + i).ToList();
        var chat = new ChatMessageDetail { SenderId = "s1", Message = "xin chào", Time = new DateTime(2024, 5, 6, 7, 8, 9, 123) };

        var reply = (JObject)((kind, count) switch
        {
            ("chat", 1) => SinalRSender.ChatOne("u1", chat),
            ("chat", _) => SinalRSender.ChatMany(ids, chat),
            (_, 1) => SinalRSender.NotifyOne("u1", new { order = 5 }),
            _ => SinalRSender.NotifyMany(ids, new { order = 5 }),
        });

        // The path is /api/{kind}/sendone or sendmany, and a single-recipient call still sends a
        // list holding one id.
        Assert.Equal($"/api/{kind}/send{(count == 1 ? "one" : "many")}", (string)reply["path"]);
        Assert.Equal(ids, reply["ids"].ToObject<List<string>>());
        // Message arrives as serialized JSON text. Time's 123 milliseconds are written as .000.
        Assert.Contains(kind == "chat" ? "\"Message\":\"xin chào\",\"Time\":\"2024-05-06T07:08:09.000\"" : "{\"order\":5}", (string)reply["message"]);
    }
}
