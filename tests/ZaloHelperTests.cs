/*
 * Drives ZaloHelper against a Loopback fake so every outgoing request can be checked and every
 * reply parsed without the network. Reply builds answers from the request path and query, echoing
 * inputs such as token parts, user ids and field names into them, so assertions show which values
 * reached the wire. Sent takes the recorded message request for the sending tests. The remaining
 * tests cover the URL builders and reading a webhook body into ZaloMessage. xUnit makes a fresh
 * instance per test and calls Dispose afterwards, so the fake and its request queue never outlive
 * one test.
 */
using System.Net;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Zalo;
using Sytevo.CommonLib.Zalo.HookModels;
using Sytevo.CommonLib.Zalo.Senders.Elemenets;
using Xunit;

public class ZaloHelperTests : IDisposable
{
    readonly Loopback zalo = new Loopback(Reply);
    /// <summary>
    /// The helper's OA token is what Sent expects in the access_token query of every message
    /// request.
    /// </summary>
    readonly ZaloHelper helper = new ZaloHelper("oa-token");

    public ZaloHelperTests()
    {
        // Routes the hosts the helper calls, so their requests are answered by Reply rather than
        // the real services.
        foreach (var host in new[] { "openapi.zalo.me", "oauth.zaloapp.com", "graph.zalo.me" }) zalo.Route(host);
    }
    public void Dispose() => zalo.Dispose();

    static string Reply(Loopback.Request r, HttpListenerResponse response)
    {
        var q = HttpUtility.ParseQueryString(r.Url.Query);
        switch (r.Url.AbsolutePath)
        {
            case "/v2.0/oa/message":
                var body = JObject.Parse(r.Body);
                // The recipient id is echoed back, and message_id varies with the body length, so
                // the reply reflects what was posted.
                return new JObject { ["error"] = 0, ["data"] = new JObject { ["user_id"] = body["recipient"]["user_id"], ["message_id"] = "msg-" + r.Body.Length } }.ToString();
            case "/v2.0/oa/getprofile":
                // Getprofile sends the user id as JSON inside the data query parameter, not as its
                // own parameter.
                var id = (string)JObject.Parse(q["data"])["user_id"];
                return new JObject { ["error"] = 0, ["data"] = new JObject { ["user_id"] = id, ["display_name"] = "User " + id } }.ToString();
            case "/v2.0/oa/getoa":
                // The oa_id echoes the token it was called with: "other-oa" gives
                // "oa-of-other-oa".
                return new JObject { ["error"] = 0, ["data"] = new JObject { ["oa_id"] = "oa-of-" + q["access_token"] } }.ToString();
            case "/v3/access_token":
                // The code "expired" gets status 400 with an error body, which is the path where
                // GetAccessToken is expected to return null.
                if (q["code"] == "expired") { response.StatusCode = 400; return "{\"error\":-14002}"; }
                // The token joins app_id, secret and code, so "app1", "s3cret", "c0de" give
                // "app1:s3cret:c0de".
                return new JObject { ["access_token"] = $"{q["app_id"]}:{q["app_secret"]}:{q["code"]}" }.ToString();
            case "/v2.0/me":
                var user = new JObject();
                // One property per requested field, each "<field> of <token>". Picture is nested
                // under data.url, which is the shape GetUserInfo must unwrap.
                foreach (var field in q["fields"].Split(','))
                    user[field] = field == "picture" ? JObject.FromObject(new { data = new { url = "https://s/" + q["access_token"] } }) : field + " of " + q["access_token"];
                return user.ToString();
        }
        // An unknown path gets 404 with the path as body, so a misrouted call shows where it went.
        response.StatusCode = 404;
        return r.Url.AbsolutePath;
    }

    JObject Sent()
    {
        // Dequeue fails the test when no request was recorded, and it takes the oldest first.
        Assert.True(zalo.Requests.TryDequeue(out var r));
        Assert.Equal(("POST", "/v2.0/oa/message", "oa-token"), (r.Method, r.Url.AbsolutePath, HttpUtility.ParseQueryString(r.Url.Query)["access_token"]));
        var sent = JObject.Parse(r.Body);
        Assert.Equal("zu-1", sent["recipient"]["user_id"]);
        return (JObject)sent["message"];
    }

    [Fact]
    public void SendTextMessagePostsToTheOfficialAccount()
    {
        var reply = (JObject)helper.OAV2_SendTextMessage("zu-1", "Chào bạn");

        Assert.Equal("Chào bạn", Sent()["text"]);
        Assert.Equal(("zu-1", 0), ((string)reply["data"]["user_id"], (int)reply["error"]));
    }

    [Fact]
    public void SendImagesMakesOneMediaElementPerUrl()
    {
        helper.OAV2_SendImages("zu-1", "Menu", new List<string> { "https://i/1.jpg", "https://i/2.jpg" });

        var message = Sent();
        Assert.Equal(("Menu", "template", "media"), ((string)message["text"], (string)message["attachment"]["type"], (string)message["attachment"]["payload"]["template_type"]));
        var elements = (JArray)message["attachment"]["payload"]["elements"];
        // Expects one image element per URL, in the given order.
        Assert.Equal(new[] { "https://i/1.jpg", "https://i/2.jpg" }, elements.Select(e => (string)e["url"]));
        Assert.All(elements, e => Assert.Equal("image", e["media_type"]));
    }

    [Fact]
    public void SendListCarriesElementsAndButtons()
    {
        var elements = new List<ListItemElement>
        {
            new("Sale", "Up to 50%", "https://i/sale.jpg", new ListItemAction { type = ListItemAction.TYPE_OPEN_URL, url = "https://shop.example/sale" }),
            new("New in", null, "https://i/new.jpg"),
        };
        var buttons = new List<ListButtonElement> { new() { title = "Call", type = ListItemAction.TYPE_OPEN_PHONE, payload = new { phone_code = "84901234567" } } };

        helper.OAV2_SendList("zu-1", "Offers", elements, buttons);

        var payload = Sent()["attachment"]["payload"];
        var (action, button) = (payload["elements"][0]["default_action"], payload["buttons"][0]);
        Assert.Equal("list", payload["template_type"]);
        // The second item passes a null subtitle, yet its expected subtitle is "New in", the value
        // passed first.
        Assert.Equal(new[] { "Up to 50%", "New in" }, payload["elements"].Select(e => (string)e["subtitle"]));
        // The type constants are expected to serialize as Zalo's dotted action names.
        Assert.Equal(("oa.open.url", "https://shop.example/sale"), ((string)action["type"], (string)action["url"]));
        Assert.Equal(("Call", "oa.open.phone", "84901234567"), ((string)button["title"], (string)button["type"], (string)button["payload"]["phone_code"]));
    }

    [Fact]
    public void ProfileAndOaInfoComeFromTheReply()
    {
        var profile = (JObject)helper.OAV2_GetProfile("zu-7");
        Assert.Equal(("zu-7", "User zu-7"), ((string)profile["user_id"], (string)profile["display_name"]));

        // OA_GetInfo is static and takes its own token, so the reply carries "other-oa" instead of
        // the helper's token.
        var info = (JObject)ZaloHelper.OA_GetInfo("other-oa");
        Assert.Equal("oa-of-other-oa", info["data"]["oa_id"]);
    }

    [Theory]
    [InlineData("c0de", "app1:s3cret:c0de")]
    [InlineData("expired", null)]
    public void GetAccessTokenReadsTheReplyOrGivesNull(string code, string token)
    {
        Assert.Equal(token, ZaloHelper.GetAccessToken("app1", "s3cret", code));
    }

    [Theory]
    [InlineData("id,birthday,gender,picture,name", "https://s/ut")]
    [InlineData("id,name", "")]
    public void GetUserInfoReadsTheFieldsAndThePictureWhenThere(string fields, string picture)
    {
        var info = ZaloHelper.GetUserInfo("ut", fields);

        Assert.Equal(("id of ut", "name of ut", picture), (info.id, info.name, info.picture));
    }

    [Fact]
    public void UrlBuildersFillTheirPlaceholdersInOrder()
    {
        // Each builder fills its format placeholders in argument order.
        Assert.Equal("https://oauth.zaloapp.com/v3/oa/permission?app_id=app1&redirect_uri=https://x/cb", ZaloHelper.GetOaAuthenticationURL("app1", "https://x/cb"));
        Assert.Equal("https://oauth.zaloapp.com/v3/auth?app_id=app1&redirect_uri=https://x/cb&state=s1", ZaloHelper.GetAuthUrl("app1", "https://x/cb", "s1"));
        Assert.Equal("https://oauth.zaloapp.com/v3/auth?app_id=app1&redirect_uri=https://x/cb", ZaloHelper.GetZaloRedirLogin("app1", "https://x/cb"));
        Assert.Equal("https://oauth.zaloapp.com/v3/access_token?app_id=app1&app_secret=s3cret&code=c0de", string.Format(ZaloHelper.GET_TOKEN_LINK, "app1", "s3cret", "c0de"));
    }

    [Fact]
    public void HookBodyReadsSenderTextAndAttachments()
    {
        // Timestamp and coordinates arrive as strings. Attachments share one payload shape:
        // location fills coordinates and image fills url.
        var hook = JsonConvert.DeserializeObject<ZaloMessage>(@"{""event_name"":""user_send_location"",""sender"":{""id"":""zu-1""},""recipient"":{""id"":""oa-1""},
            ""timestamp"":""1700000000000"",""message"":{""msg_id"":""m9"",""text"":""Here"",""attachments"":[
            {""type"":""location"",""payload"":{""coordinates"":{""latitude"":""10.7769"",""longitude"":""106.7009""}}},{""type"":""image"",""payload"":{""url"":""https://i/u.jpg""}}]}}");

        Assert.Equal(("user_send_location", "zu-1", "oa-1", "1700000000000"), (hook.event_name, hook.sender.id, hook.recipient.id, hook.timestamp));
        Assert.Equal(("m9", "Here"), (hook.message.msg_id, hook.message.text));
        Assert.Equal(("location", "10.7769", "106.7009"), (hook.message.attachments[0].type, hook.message.attachments[0].payload.coordinates.latitude, hook.message.attachments[0].payload.coordinates.longitude));
        Assert.Equal("https://i/u.jpg", hook.message.attachments[1].payload.url);
    }
}
