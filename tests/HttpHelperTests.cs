/*
 * Exercises the HttpHelper request methods against one shared Loopback server whose Handle routes
 * on the first path segment. status/N replies with status N, cookie sets sid from the posted v,
 * and redirect/N issues 302 hops down to redirect/0. token acts as an OAuth client-credentials
 * endpoint, and any other path echoes method, path with query, body and lowercased headers as
 * JSON. Tests read the echo to see what each helper sent. They use the status paths to see how
 * each helper reports failure, which varies: null, default, a WebException, an error pair or a
 * thrown exception.
 */
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Http;
using Xunit;

public class HttpHelperTests
{
    /// <summary>
    /// Field names match the lowercase echo keys so typed helpers can deserialize the echo straight
    /// into Reply.
    /// </summary>
    public class Reply { public string method, path, body; public Dictionary<string, string> headers; }
    /// <summary>
    /// These records are passed as dynamic items to the PostHTML overload that takes a header list.
    /// </summary>
    public record Header(string name, string value);

    static readonly Loopback server = new(Handle);
    /// <summary>
    /// Url ends with '/', so paths such as "echo" are appended directly.
    /// </summary>
    static readonly string url = server.Url;

    static string Handle(Loopback.Request r, HttpListenerResponse resp)
    {
        // RemoveEmptyEntries drops the empty segment before the leading slash, so "/status/404"
        // splits into ["status","404"].
        var part = r.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
        switch (part[0])
        {
            // After setting the status the switch falls through to the echo, so a status/200 reply
            // still carries the echoed request.
            case "status": resp.StatusCode = int.Parse(part[1]); break;
            case "cookie": resp.AppendHeader("Set-Cookie", "sid=" + JObject.Parse(r.Body)["v"] + "; Path=/"); break;
            case "redirect":
                var n = int.Parse(part[1]);
                // Location is relative. For example, redirect/2 goes to /redirect/1, then
                // /redirect/0, which answers 200 with "hop 0".
                if (n > 0) { resp.StatusCode = 302; resp.RedirectLocation = "/redirect/" + (n - 1); }
                return "hop " + n;
            case "token":
                var form = HttpUtility.ParseQueryString(r.Body);
                // A wrong grant type or secret gets 401 with an empty body.
                if (form["grant_type"] != "client_credentials" || form["client_secret"] != "s3cret") { resp.StatusCode = 401; return ""; }
                // expires_in is 60 times the scope length, so scope "read" gives 240. The access
                // token joins client id and scope, giving "app.read".
                return JsonConvert.SerializeObject(new { token_type = "Bearer", expires_in = 60 * form["scope"].Length, access_token = form["client_id"] + "." + form["scope"] });
        }
        // Header names are lowercased so assertions do not depend on how the client cased them.
        return JsonConvert.SerializeObject(new { method = r.Method, path = r.Url.PathAndQuery, body = r.Body, headers = r.Headers.AllKeys.ToDictionary(k => k.ToLower(), k => r.Headers[k]) });
    }

    [Fact]
    public void ApiPostSendsJsonAndParsesTheReply()
    {
        var resp = HttpHelper.ApiPost(url + "echo", "{\"a\":\"é\"}");
        Assert.Equal("POST", (string)resp.method);
        // The non-ASCII "é" checks that the body survives the round trip encoded as the server
        // decodes it.
        Assert.Equal("{\"a\":\"é\"}", (string)resp.body);
        Assert.Equal("application/json", (string)resp.headers["content-type"]);
        // A 500 reply is expected to make the untyped ApiPost return null.
        Assert.Null(HttpHelper.ApiPost(url + "status/500", "{}"));
    }

    [Fact]
    public void TypedPostCarriesHeadersAndAFailureGivesDefault()
    {
        var reply = HttpHelper.ApiPost<Reply>(url + "echo?t=1", "[1]", "text/json", new() { ["X-Auth"] = "k1" });
        Assert.Equal(("/echo?t=1", "[1]", "k1", "text/json"), (reply.path, reply.body, reply.headers["x-auth"], reply.headers["content-type"]));
        // The typed overload is expected to return default(T) on failure, which is 0 for int.
        Assert.Equal(0, HttpHelper.ApiPost<int>(url + "status/500", "[1]"));
    }

    [Fact]
    public async Task ApiPostAsyncHandsTheReplyToTheCallback()
    {
        // seen starts non-null, so the later Assert.Null shows the callback actually ran with
        // null.
        object seen = "unset";
        var result = await HttpHelper.ApiPostAsync(url + "echo", "{\"n\":2}", callaction: m => seen = m);
        Assert.Same(result, seen);
        Assert.Equal("{\"n\":2}", (string)((JObject)result)["body"]);

        result = await HttpHelper.ApiPostAsync(url + "status/503", "{}", callaction: m => seen = m);
        Assert.Null(seen);
        // On failure the returned object is expected to be the WebException itself, carrying the
        // 503 response.
        Assert.Equal(HttpStatusCode.ServiceUnavailable, ((HttpWebResponse)Assert.IsType<WebException>(result).Response).StatusCode);
    }

    [Theory]
    [InlineData(200)]
    [InlineData(404)]
    public void ApiPostWithResponseCodeReportsTheStatus(int code)
    {
        var result = (JObject)HttpHelper.ApiPostWithResponseCode(url + "status/" + code, "{}", new() { "X-Auth: k2" }, out var status);
        Assert.Equal(code, (int)status);
        // On 404 the result is null, hence the ?. access. On 200 the "X-Auth: k2" header line must
        // arrive as a header.
        Assert.Equal(code == 200 ? "k2" : null, (string)result?["headers"]["x-auth"]);
    }

    [Fact]
    public void CookieJarSendsBackWhatTheLastReplySet()
    {
        var jar = new CookieContainer();
        var first = (JObject)HttpHelper.ApiPostWithCookieJar(url + "cookie", "{\"v\":\"one\"}", jar);
        var second = (JObject)HttpHelper.ApiPostWithCookieJar(url + "cookie", "{\"v\":\"two\"}", jar);
        // The first call has no cookie to send. The second sends sid=one from the first reply, and
        // afterwards the jar holds the second reply's value.
        Assert.Null(first["headers"]["cookie"]);
        Assert.Equal("sid=one", (string)second["headers"]["cookie"]);
        Assert.Equal("two", jar.GetCookies(new Uri(url))["sid"].Value);
    }

    [Fact]
    public void FormPostsSendTheirContentTypeAndAFailedFormPostThrows()
    {
        var form = (JObject)HttpHelper.ApiPostForm(url + "echo", "a=1&b=2");
        Assert.Equal(("a=1&b=2", "application/x-www-form-urlencoded"), ((string)form["body"], (string)form["headers"]["content-type"]));
        var plain = (JObject)HttpHelper.ApiFormPost(url + "echo", "hi", "text/plain", new() { "X-Auth: k3" });
        Assert.Equal(("hi", "text/plain", "k3"), ((string)plain["body"], (string)plain["headers"]["content-type"], (string)plain["headers"]["x-auth"]));
        // Unlike the untyped ApiPost, ApiFormPost is expected to throw on a 500.
        Assert.Throws<WebException>(() => HttpHelper.ApiFormPost(url + "status/500", "hi", "text/plain"));
    }

    [Fact]
    public void GetsAndDeleteSendHeadersAndAFailureGivesTheErrorPair()
    {
        // Accept, Referer and User-Agent are restricted headers on HttpWebRequest, so the echo
        // checks that they arrive along with a custom header.
        var headers = new Dictionary<string, string> { ["Accept"] = "text/json", ["Referer"] = "http://ref/", ["User-Agent"] = "ua", ["X-Auth"] = "k4" };
        var got = HttpHelper.ApiGetWithHeader(url + "echo", headers);
        Assert.Equal(("GET", "text/json", "http://ref/", "ua", "k4"), ((string)got.method, (string)got.headers["accept"], (string)got.headers["referer"], (string)got.headers["user-agent"], (string)got.headers["x-auth"]));
        // A 404 is expected to come back as an object whose error member is 1 rather than as an
        // exception.
        Assert.Equal(1, HttpHelper.ApiGetWithHeader(url + "status/404").error);
        Assert.Equal("k5", HttpHelper.ApiGetWithConvert<Reply>(url + "echo", new() { ["X-Auth"] = "k5" }).headers["x-auth"]);
        Assert.Null(HttpHelper.ApiGetWithConvert<Reply>(url + "status/404"));
        Assert.Equal("DELETE", (string)HttpHelper.ApiDelete(url + "echo/7").method);
        Assert.Equal(1, HttpHelper.ApiDelete(url + "status/410").error);
    }

    [Fact]
    public async Task ClientCallsParseJsonEvenFromAnErrorStatusOnPost()
    {
        using var client = new HttpClient();
        Assert.Equal("/echo?q=5", (string)((JObject)await client.ApiClientGet(url + "echo?q=5"))["path"]);
        // ApiClientGet gives null on 404, yet ApiClientPost on a 400 is expected to parse the
        // echoed JSON body.
        Assert.Null(await client.ApiClientGet(url + "status/404"));
        var posted = (JObject)await client.ApiClientPost(url + "status/400", "{\"x\":1}");
        Assert.Equal("{\"x\":1}", (string)posted["body"]);
    }

    [Theory]
    [InlineData("echo", HttpStatusCode.OK, "\"GET\"")]
    [InlineData("redirect/1", HttpStatusCode.Found, "hop 1")]
    [InlineData("status/404", HttpStatusCode.NotFound, "\"/status/404\"")]
    public void GetHTMLWithResponseCodeDoesNotFollowRedirects(string path, HttpStatusCode code, string text)
    {
        // redirect/1 must return its own 302 and body "hop 1" rather than being followed. The echo
        // body contains "GET", and status/404 echoes its path.
        Assert.Contains(text, HttpHelper.GetHTMLWithResponseCode(url + path, out var status));
        Assert.Equal(code, status);
    }

    [Fact]
    public void GetAndPostHTMLReturnTheText()
    {
        // GetHTML follows the redirects: redirect/2 ends at redirect/0 and returns "hop 0".
        Assert.Equal("hop 0", HttpHelper.GetHTML(url + "redirect/2"));
        Assert.Contains("\"x-auth\":\"k6\"", HttpHelper.GetHTML(url + "echo", new() { ["X-Auth"] = "k6" }));
        // A Content-Type item in the header list must become the request content type. "ă" checks
        // non-ASCII text in the body.
        var sent = JsonConvert.DeserializeObject<Reply>(HttpHelper.PostHTML(url + "echo", new List<dynamic> { new Header("Content-Type", "text/xml"), new Header("X-Auth", "k7") }, "<a>ă</a>"));
        Assert.Equal(("<a>ă</a>", "text/xml", "k7"), (sent.body, sent.headers["content-type"], sent.headers["x-auth"]));
        sent = JsonConvert.DeserializeObject<Reply>(HttpHelper.PostHTML(url + "echo", "a=b", "text/csv", new() { ["X-Auth"] = "k8" }));
        Assert.Equal(("a=b", "text/csv", "k8"), (sent.body, sent.headers["content-type"], sent.headers["x-auth"]));
        // With only a URL, PostHTML is expected to send a POST with an empty body.
        var bare = JObject.Parse(HttpHelper.PostHTML(url + "echo"));
        Assert.Equal(("POST", ""), ((string)bare["method"], (string)bare["body"]));
    }

    [Theory]
    [InlineData(3, "redirect/0")]
    [InlineData(12, "redirect/3")]
    public void RedirectsAreFollowedToTheEndOrTheLimit(int hops, string end)
    {
        // GetFinalRedirect follows at most 9 hops: 3 hops reach redirect/0, while 12 hops stop at
        // redirect/3. GetRedirectUrl returns only the first Location, for example "/redirect/11".
        Assert.Equal(url + end, HttpHelper.GetFinalRedirect(url + "redirect/" + hops));
        Assert.Equal("/redirect/" + (hops - 1), HttpHelper.GetRedirectUrl(url + "redirect/" + hops, new CookieContainer()));
    }

    [Fact]
    public async Task UploadsSendTheNamedPart()
    {
        var bytes = Encoding.UTF8.GetBytes("file body");
        // Both Upload overloads, stream and byte array, must send a multipart body whose part is
        // named "doc" and holds the bytes.
        foreach (var sent in new[] { (JObject)await HttpHelper.Upload(url + "echo", new MemoryStream(bytes), "doc"), (JObject)await HttpHelper.Upload(url + "echo", bytes, "doc") })
        {
            Assert.StartsWith("multipart/form-data", (string)sent["headers"]["content-type"]);
            Assert.Contains("name=doc", (string)sent["body"]);
            Assert.Contains("file body", (string)sent["body"]);
        }
        // A failed upload is expected to give null.
        Assert.Null(await HttpHelper.Upload(url + "status/500", bytes, "doc"));
    }

    [Fact]
    public async Task ClientCredentialTokenComesFromTheTokenEndpoint()
    {
        var token = await HttpHelper.OAuthClientCredential("app", "s3cret", url + "token", "read");
        Assert.Equal(("Bearer", 240, "app.read"), (token.token_type, token.expires_in, token.access_token));
        // The wrong secret gets a 401, which is expected to surface as HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => HttpHelper.OAuthClientCredential("app", "wrong", url + "token", "read"));
    }
}
