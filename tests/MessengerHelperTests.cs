/*
 * Exercises MessengerHelper's send, subscribe, profile and token-exchange calls by having a
 * Loopback listener answer requests for graph.facebook.com with replies built from each request.
 * Because each reply echoes parts of its request, a test can check both what was posted and that
 * the parsed reply is what the helper returns. Sent takes recorded requests off the queue one at a
 * time, in the order they arrived, and checks each is a POST carrying the page token before
 * handing back its JSON body. The last test only deserializes a webhook payload into FbHookMessage
 * and makes no requests.
 */
using System.Net;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Facebook;
using Sytevo.CommonLib.Facebook.HookMessage;
using Sytevo.CommonLib.Facebook.Messenger;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using Sytevo.CommonLib.Facebook.Messenger.Templates;
using Xunit;

public class MessengerHelperTests : IDisposable
{
    /// <summary>
    /// Page token for the shared helper. Reply compares subscribe and unsubscribe tokens with it,
    /// so a helper built with any other token is answered with success false.
    /// </summary>
    const string Token = "page-token";
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own listener and an empty
    /// request queue, and Dispose releases the listener after the test.
    /// </summary>
    readonly Loopback graph = new Loopback(Reply);
    readonly MessengerHelper helper = new MessengerHelper(Token);

    /// <summary>
    /// The route is set in the constructor, so it is in place before a test's first call reaches
    /// the helper.
    /// </summary>
    public MessengerHelperTests() => graph.Route("graph.facebook.com");
    public void Dispose() => graph.Dispose();

    /// <summary>
    /// Chooses a reply by path first and by method second. The token-exchange and subscribed_apps
    /// paths are checked before the generic GET branch, so a GET to either path is not answered as
    /// a profile. For example, a token exchange with client_id app, client_secret secret and
    /// fb_exchange_token short is answered with access_token long-short-app-secret.
    /// </summary>
    static string Reply(Loopback.Request r, HttpListenerResponse response)
    {
        var q = HttpUtility.ParseQueryString(r.Url.Query);
        var path = r.Url.AbsolutePath;
        if (path.EndsWith("/oauth/access_token"))
            return new JObject { ["access_token"] = $"long-{q["fb_exchange_token"]}-{q["client_id"]}-{q["client_secret"]}" }.ToString();
        if (path.EndsWith("/subscribed_apps"))
        {
            // An unsubscribe (DELETE) carries the token in the query string, while a subscribe
            // carries it in the JSON body.
            var token = r.Method == "DELETE" ? q["access_token"] : (string)JObject.Parse(r.Body)["access_token"];
            return new JObject { ["success"] = token == Token }.ToString();
        }
        // Any other GET is treated as a profile lookup and echoes the trimmed path, the requested
        // fields and the token. A request to /u-4 gives first_name "Name of u-4".
        if (r.Method == "GET")
            return new JObject { ["first_name"] = "Name of " + path.Trim('/'), ["fields"] = q["fields"], ["token"] = q["access_token"] }.ToString();
        // Every remaining request is a POST send. The null-conditional lets a body without
        // recipient, such as the messenger_profile one, still get a reply whose recipient_id is
        // null.
        var body = JObject.Parse(r.Body);
        return new JObject { ["recipient_id"] = body["recipient"]?["id"], ["message_id"] = "m." + r.Body.Length }.ToString();
    }

    JObject Sent(string path = "/v5.0/me/messages")
    {
        // Fails the test if the helper sent nothing. Each call consumes one request, so successive
        // calls check successive sends in order.
        Assert.True(graph.Requests.TryDequeue(out var r));
        // Comparing one tuple checks the method, path and token query value in a single assertion.
        Assert.Equal(("POST", path, Token), (r.Method, r.Url.AbsolutePath, HttpUtility.ParseQueryString(r.Url.Query)["access_token"]));
        return JObject.Parse(r.Body);
    }

    [Fact]
    public void SendTextPostsTheMessageWithThePageToken()
    {
        var reply = (JObject)helper.SendText("u-1", "Xin chào");

        var sent = Sent();
        Assert.Equal("u-1", sent["recipient"]["id"]);
        Assert.Equal("Xin chào", sent["message"]["text"]);
        // The recipient id comes back through Reply, which shows that SendText returns the
        // server's parsed reply rather than its own message.
        Assert.Equal("u-1", reply["recipient_id"]);
    }

    [Theory]
    [InlineData("text")]
    [InlineData("location")]
    [InlineData("user_email")]
    [InlineData("user_phone_number")]
    public void QuickRepliesAskForTheirContentType(string type)
    {
        // Maps each content type to its helper method. Only "text" goes through the option-button
        // helper, which is given two items.
        var reply = (JObject)(type switch
        {
            "location" => helper.SendLocationQuickReply("u-2", "Where?"),
            "user_email" => helper.SendEmailQuickReply("u-2", "Where?"),
            "user_phone_number" => helper.SendPhoneQuickReply("u-2", "Where?"),
            _ => helper.SendQuickReplyOptionButton("u-2", "Where?", new List<QuickReplyItem> { new("Home", "HOME"), new("Work", "WORK") }),
        });

        var sent = Sent();
        Assert.Equal("Where?", sent["message"]["text"]);
        var items = (JArray)sent["message"]["quick_replies"];
        Assert.Equal(type, items[0]["content_type"]);
        // Text quick replies keep the items in the given order with their payloads, while the
        // location, email and phone helpers each send exactly one item of their type.
        if (type == "text") Assert.Equal(new[] { "HOME", "WORK" }, items.Select(i => (string)i["payload"]));
        else Assert.Single(items);
        Assert.Equal("u-2", reply["recipient_id"]);
    }

    [Fact]
    public void AttachmentsCarryMediaAndButtonTemplates()
    {
        // The last argument, false, becomes payload.is_reusable, and VIDEO_TYPE is sent as
        // "video".
        helper.SendMedia("u-3", Attachment.VIDEO_TYPE, "https://c/v.mp4", false);
        var media = Sent()["message"]["attachment"];
        Assert.Equal(("video", "https://c/v.mp4", false), ((string)media["type"], (string)media["payload"]["url"], (bool)media["payload"]["is_reusable"]));

        // Argument order is title, phone number, template text: the number becomes the button's
        // payload and the last argument becomes the template's text.
        helper.SendCallButton("u-3", "Call us", "+84901234567", "Need help?");
        var call = Sent()["message"]["attachment"];
        var button = call["payload"]["buttons"][0];
        Assert.Equal(("template", "button", "Need help?"), ((string)call["type"], (string)call["payload"]["template_type"], (string)call["payload"]["text"]));
        Assert.Equal(("phone_number", "Call us", "+84901234567"), ((string)button["type"], (string)button["title"], (string)button["payload"]));

        // Each Button subclass is serialized with its own field: the postback button carries
        // payload, and the web URL button carries url.
        var list = new ButtonTemplatePayload { text = "Pick", buttons = new List<Button> { new PostbackButton("Buy", "BUY"), new WebUrlButton("https://s/") } };
        helper.SendListButton("u-3", list);
        var payload = Sent()["message"]["attachment"]["payload"];
        Assert.Equal(("button", "Pick"), ((string)payload["template_type"], (string)payload["text"]));
        Assert.Equal(("postback", "BUY", "web_url", "https://s/"), ((string)payload["buttons"][0]["type"], (string)payload["buttons"][0]["payload"], (string)payload["buttons"][1]["type"], (string)payload["buttons"][1]["url"]));
    }

    [Fact]
    public void PersistentMenuHoldsTheButtonsForEveryLocale()
    {
        // The persistent menu is posted to messenger_profile rather than to messages, and its body
        // has no recipient.
        helper.SendPersistanceMenu(new List<Button> { new Button(Button.POSTBACK_TYPE, "Start", "START") });

        var sent = Sent("/v5.0/me/messenger_profile");
        Assert.Null(sent["recipient"]);
        var menu = sent["persistent_menu"][0];
        var action = menu["call_to_actions"][0];
        // The menu uses the "default" locale and leaves the composer input enabled.
        Assert.Equal(("default", false), ((string)menu["locale"], (bool)menu["composer_input_disabled"]));
        Assert.Equal(("postback", "Start", "START"), ((string)action["type"], (string)action["title"], (string)action["payload"]));
    }

    [Theory]
    [InlineData(Token, true)]
    [InlineData("revoked", false)]
    public void SubscribeAndUnsubscribeReturnTheReplysSuccess(string token, bool success)
    {
        // Uses its own helper so the theory's token is the one sent, and Reply answers success
        // only when it equals Token.
        var page = new MessengerHelper(token);

        Assert.Equal(success, page.subscribePage("1001"));
        Assert.Equal(success, page.unsubscribePage("1001"));

        // Subscribe is sent before unsubscribe, so they are dequeued in that order.
        Assert.True(graph.Requests.TryDequeue(out var subscribe));
        Assert.Equal(("POST", "/v5.0/1001/subscribed_apps"), (subscribe.Method, subscribe.Url.AbsolutePath));
        // subscribed_fields is a comma-separated query value, and it must include messages.
        Assert.Contains("messages", HttpUtility.ParseQueryString(subscribe.Url.Query)["subscribed_fields"].Split(','));
        Assert.True(graph.Requests.TryDequeue(out var unsubscribe));
        Assert.Equal(("DELETE", "/v5.0/1001/subscribed_apps"), (unsubscribe.Method, unsubscribe.Url.AbsolutePath));
    }

    [Fact]
    public void ProfileAndExchangedTokenComeFromTheReply()
    {
        var profile = (JObject)helper.GetProfile("u-4");
        // The profile request asks for first_name,last_name,profile_pic and sends the page token
        // as access_token.
        Assert.Equal(("Name of u-4", "first_name,last_name,profile_pic", Token), ((string)profile["first_name"], (string)profile["fields"], (string)profile["token"]));

        // A static call needs no page token. Reply joins the short token, client id and secret
        // into the answer.
        Assert.Equal("long-short-app-secret", MessengerHelper.GetExchangedAccessToken("app", "secret", "short"));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("")]
    public void EmptyPageTokenThrowsBeforeAnyRequest(string token)
    {
        // The null and empty cases both build a helper that fails at send time rather than at
        // construction.
        var page = new MessengerHelper(token);
        var sends = new List<Action>
        {
            () => page.SendText("u", "t"),
            () => page.SendMedia("u", Attachment.IMAGE_TYPE, "https://c/a.png"),
            () => page.SendQuickReplyOptionButton("u", "t", new List<QuickReplyItem>()),
            () => page.SendLocationQuickReply("u", "t"),
            () => page.SendEmailQuickReply("u", "t"),
            () => page.SendPhoneQuickReply("u", "t"),
            () => page.SendCallButton("u", "c", "1", "t"),
            () => page.SendListButton("u", new ButtonTemplatePayload()),
            () => page.SendPersistanceMenu(new List<Button>()),
        };

        // Assert.Throws matches the exact type, so every send must throw a plain Exception with
        // this message.
        Assert.All(sends, send => Assert.Equal("Invalid page_token", Assert.Throws<Exception>(send).Message));
        // The check happens before any request is made, so nothing reaches the listener.
        Assert.Empty(graph.Requests);
    }

    [Fact]
    public void HookMessageReadsMessagesPostbacksQuickRepliesAndAttachments()
    {
        // One entry holding three messaging items: a text message with a quick reply, a postback
        // whose payload is an object, and an image attachment.
        var hook = JsonConvert.DeserializeObject<FbHookMessage>(@"{""object"":""page"",""entry"":[{""id"":""p1"",""time"":1700000000123,""messaging"":[
            {""sender"":{""id"":""u1""},""recipient"":{""id"":""p1""},""message"":{""mid"":""m1"",""text"":""Red"",""quick_reply"":{""payload"":""COLOR_RED""}}},
            {""sender"":{""id"":""u1""},""postback"":{""title"":""Start"",""payload"":{""step"":2}}},
            {""sender"":{""id"":""u2""},""message"":{""attachments"":[{""type"":""image"",""payload"":{""url"":""https://c/p.jpg""}}]}}]}]}");

        Assert.Equal("page", hook.Object);
        var entry = Assert.Single(hook.entry);
        // time is read as a long. The millisecond value 1700000000123 is larger than an int can
        // hold.
        Assert.Equal(("p1", 1700000000123L), (entry.id, entry.time));
        var (text, postback, attachment) = (entry.messaging[0], entry.messaging[1], entry.messaging[2]);
        Assert.Equal(("u1", "p1", "Red", "COLOR_RED"), (text.sender.id, text.recipient.id, text.message.text, (string)text.message.quick_reply.payload));
        // A field absent from an item's JSON stays null, so postback is null on a message and
        // message is null on a postback.
        Assert.Null(text.postback);
        // An object postback payload deserializes to a JObject, so its fields are read by key.
        Assert.Equal(("Start", 2), (postback.postback.title, (int)((JObject)postback.postback.payload)["step"]));
        Assert.Null(postback.message);
        Assert.Equal(("u2", "image", "https://c/p.jpg"), (attachment.sender.id, attachment.message.attachments[0].type, attachment.message.attachments[0].payload.url));
    }
}
