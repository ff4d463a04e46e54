/*
 * Tests MailHelper against an in-process SmtpServer on a free loopback port, which the Smtp
 * fixture shares across the class. The server requires authentication for one known user and keeps
 * each received message in Got under its subject. Each test sends with a distinct subject and then
 * looks it up to see whether the message arrived and what it held. A wrong password is expected to
 * report failure and store nothing. Send, both SendAsync overloads, attachment content and reply
 * construction are covered.
 */
using System.Buffers;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using MimeKit;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;
using Sytevo.CommonLib.Mail;
using Xunit;

public class MailHelperTests : IClassFixture<MailHelperTests.Smtp>
{
    /// <summary>
    /// User serves as both the login and the From address.
    /// </summary>
    const string User = "ann@example.com", Pass = "s3cret";

    // SMTP stand-in on loopback: knows one user and keeps each message it receives, by subject. It requires AUTH
    // (System.Net.Mail sends anyway after a refused AUTH); the store is apart (the server disposes it per session).
    public class Smtp : IDisposable
    {
        public readonly ConcurrentDictionary<string, MimeMessage> Got = new();
        public readonly MailHelper Helper;
        readonly CancellationTokenSource stop = new();

        public Smtp()
        {
            // Binding port 0 picks a free port, which is released so the SMTP server can bind the
            // same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var options = new SmtpServerOptionsBuilder().ServerName("localhost")
                .Endpoint(b => b.Endpoint(new IPEndPoint(IPAddress.Loopback, port))
                    .AllowUnsecureAuthentication().AuthenticationRequired())
                .Build();
            var services = new ServiceProvider();
            services.Add(new Store(Got));
            // Only this exact user and password pair authenticates.
            services.Add(new DelegatingUserAuthenticator((user, password) => user == User && password == Pass));
            // StartAsync is not awaited; the server runs until Dispose cancels stop.
            _ = new SmtpServer.SmtpServer(options, services).StartAsync(stop.Token);
            Helper = new MailHelper("127.0.0.1", port, false);
        }

        public void Dispose() => stop.Cancel();
    }

    class Store(ConcurrentDictionary<string, MimeMessage> got) : MessageStore
    {
        public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken token)
        {
            // The buffer holds the raw message, which MimeKit parses so it can be stored by
            // subject.
            var message = MimeMessage.Load(new MemoryStream(buffer.ToArray()));
            // A later message with the same subject replaces the earlier one, so each test case
            // uses its own subject.
            got[message.Subject] = message;
            return Task.FromResult(SmtpResponse.Ok);
        }
    }

    readonly Smtp smtp;
    public MailHelperTests(Smtp smtp) => this.smtp = smtp;

    [Theory]
    [InlineData(Pass, true)]
    [InlineData("wrong", false)]
    public void SendDeliversOnlyWithTheRightPassword(string password, bool sent)
    {
        // Putting the password in the subject keeps the two theory cases under separate keys.
        var subject = "Send " + password;
        Assert.Equal(sent, smtp.Helper.Send(User, password, "bob@example.com", subject, "<b>Hello</b>"));

        Assert.Equal(sent, smtp.Got.TryGetValue(subject, out var got));
        if (sent)
        {
            // TrimEnd allows for trailing line breaks added to the received HTML body.
            Assert.Equal("<b>Hello</b>", got.HtmlBody.TrimEnd());
            Assert.Equal(User, got.From.Mailboxes.Single().Address);
        }
    }

    [Theory]
    [InlineData(Pass, true)]
    [InlineData("wrong", false)]
    public async Task SendAsyncReturnsTheMessageOrNull(string password, bool sent)
    {
        var message = new MimeMessage();
        message.From.Add(MailboxAddress.Parse(User));
        message.To.Add(MailboxAddress.Parse("bob@example.com"));
        message.Subject = "Mime " + password;
        message.Body = new TextPart("plain") { Text = "Hi Bob" };

        // On success the same MimeMessage instance is expected back, and null on failure.
        Assert.Same(sent ? message : null, await smtp.Helper.SendAsync(message, User, password));

        Assert.Equal(sent, smtp.Got.TryGetValue(message.Subject, out var got));
        if (sent)
            Assert.Equal("Hi Bob", got.TextBody);
    }

    [Theory]
    [InlineData(Pass, true)]
    [InlineData("wrong", false)]
    public async Task SendAsyncWithAttachmentsClearsMessageIdOnFailure(string password, bool sent)
    {
        var subject = "Attached " + password;
        // With Type Json the content is serialized, so the anonymous object arrives as {"id":7}.
        var json = new MailAttachment("data.json", new { id = 7 }) { Type = MailAttachment.AttachmentType.Json };
        var email = await smtp.Helper.SendAsync("Ann", User, password, "Bob", "bob@example.com", subject, "<p>See</p>",
            new MailAttachment("note.txt", "plain note"), json);

        // MessageId is expected to be set after a successful send and null after a failure.
        Assert.Equal(sent, email.MessageId != null);
        Assert.Equal(sent, smtp.Got.TryGetValue(subject, out var got));
        if (sent)
        {
            Assert.Equal("<p>See</p>", got.HtmlBody);
            var files = got.Attachments.OfType<MimePart>().ToDictionary(part => part.FileName, Read);
            Assert.Equal("plain note", files["note.txt"]);
            Assert.Equal("{\"id\":7}", files["data.json"]);
        }
    }

    static string Read(MimePart part)
    {
        using var stream = new MemoryStream();
        part.Content.DecodeTo(stream);
        // DecodeTo leaves the stream at its end, so it is rewound before reading.
        stream.Position = 0;
        return new StreamReader(stream).ReadToEnd();
    }

    [Theory]
    [InlineData(MailAttachment.AttachmentType.Text, "x")]
    [InlineData(MailAttachment.AttachmentType.Json, "\"x\"")]
    public async Task ContentToStreamAsyncWritesTheContentByType(MailAttachment.AttachmentType type, string expected)
    {
        // Text writes the string as it is, while Json serializes it and so adds quotes.
        using var stream = await new MailAttachment("x", "x") { Type = type }.ContentToStreamAsync();

        Assert.Equal(expected, new StreamReader(stream).ReadToEnd());
    }

    [Theory]
    [InlineData("Hi", "Re:Hi", false, null)]
    [InlineData("re: Hi", "re: Hi", true, "list@example.com")]
    public void CreateReplyMessageQuotesTheOriginal(string subject, string replySubject, bool all, string replyTo)
    {
        var original = new MimeMessage { Subject = subject, MessageId = "b@example.com" };
        original.From.Add(new MailboxAddress("Ann", User));
        if (replyTo != null)
            original.ReplyTo.Add(MailboxAddress.Parse(replyTo));
        original.To.Add(MailboxAddress.Parse("bob@example.com"));
        original.Cc.Add(MailboxAddress.Parse("cat@example.com"));
        original.References.Add("a@example.com");
        original.Body = new TextPart("plain") { Text = "one\ntwo" };

        var reply = MailHelper.CreateReplyMessage(original, all);

        // Reply-all is expected to add the original To recipients to To and the Cc recipient to
        // Cc.
        var to = new[] { replyTo ?? User }.Concat(all ? new[] { "bob@example.com" } : []);
        Assert.Equal(to, reply.To.Mailboxes.Select(m => m.Address));
        Assert.Equal(all ? 1 : 0, reply.Cc.Count);
        Assert.Equal(replySubject, reply.Subject);
        Assert.Equal("b@example.com", reply.InReplyTo);
        // References are the original's References followed by its MessageId.
        Assert.Equal(new[] { "a@example.com", "b@example.com" }, reply.References);
        var nl = Environment.NewLine;
        // The body is an attribution line with the date in "f" format, then each original line
        // prefixed with "> ".
        Assert.Equal($"On {original.Date:f}, Ann wrote:{nl}> one{nl}> two{nl}", reply.TextBody);
    }
}
