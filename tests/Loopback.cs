// Test helper: a loopback HTTP listener that stands in for a remote web API. The test's handler
// computes each reply from the request it got; fixed https hosts are routed to it with WebRequest.RegisterPrefix.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

public sealed class Loopback : IDisposable
{
    public record Request(string Method, Uri Url, WebHeaderCollection Headers, string Body);

    static readonly ConcurrentDictionary<string, string> routes = new();
    readonly HttpListener listener = new HttpListener();
    public string Url { get; }
    public ConcurrentQueue<Request> Requests { get; } = new();

    /// <summary>handler gets the request and the response (for status, headers, cookies) and returns the reply body.</summary>
    public Loopback(Func<Request, HttpListenerResponse, string> handler)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); } catch { return; }
                var body = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd();
                var headers = new WebHeaderCollection();
                foreach (string name in context.Request.Headers) headers[name] = context.Request.Headers[name];
                var request = new Request(context.Request.HttpMethod, context.Request.Url, headers, body);
                Requests.Enqueue(request);
                string reply;
                try { reply = handler(request, context.Response); }
                catch (Exception e) { context.Response.StatusCode = 500; reply = e.Message; }
                var bytes = System.Text.Encoding.UTF8.GetBytes(reply ?? "");
                try { await context.Response.OutputStream.WriteAsync(bytes); context.Response.Close(); } catch { }
            }
        });
    }

    /// <summary>Sends what the library asks of https://host/... to this listener instead.</summary>
    public void Route(string host)
    {
        var prefix = "https://" + host + "/";
        routes[prefix] = Url;
        WebRequest.RegisterPrefix(prefix, new Creator());
    }

    class Creator : IWebRequestCreate
    {
        public WebRequest Create(Uri uri)
        {
            var prefix = uri.GetLeftPart(UriPartial.Authority) + "/";
            return WebRequest.CreateHttp(routes[prefix] + uri.PathAndQuery.TrimStart('/'));
        }
    }

    public void Dispose() => listener.Close();
}
