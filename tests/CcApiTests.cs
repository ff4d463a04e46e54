/*
 * Drives the CcApi SOAP client over WCF against a Loopback HTTP endpoint whose handler plays the
 * SMS gateway. The handler finds the operation element, builds a reply from its arguments and from
 * issued, and wraps the reply in a SOAP envelope. Each accepted send adds an id to issued; the
 * balance is 100 minus the number of ids, and delivery status is 1 only for listed ids. xUnit
 * builds a new instance per test, so each test starts with an empty list and a fresh gateway.
 */
using System.ServiceModel;
using System.Xml.Linq;
using Sytevo.CommonLib.Sms;
using Xunit;

public class CcApiTests : IDisposable
{
    static readonly XNamespace Ns = "http://impl.bulkSms.ws/";
    readonly Loopback gateway;
    readonly ChannelFactory<CcApi> factory;
    readonly CcApi api;
    readonly List<long> issued = new();

    public CcApiTests()
    {
        gateway = new Loopback((request, response) =>
        {
            response.ContentType = "text/xml; charset=utf-8";
            // In document order, the first element in Ns is the operation, such as wsCpMt. Its
            // argument children carry no namespace, so Arg looks them up by bare name and gives
            // null for a missing one.
            var call = XDocument.Parse(request.Body).Descendants().First(e => e.Name.Namespace == Ns);
            string Arg(string name) => (string)call.Element(name);
            var reply = call.Name.LocalName switch
            {
                "wsCpMt" when string.IsNullOrEmpty(Arg("ReceiverID")) => "<message>ReceiverID is empty</message><result>0</result>",
                "wsCpMt" => $"<message>sent to {Arg("ReceiverID")}</message><messageId>{Issue()}</messageId><result>1</result>",
                "checkBalance" => $"<balance>{100 - issued.Count}</balance><errCode>0</errCode><errDesc>{Arg("CPCode")}</errDesc>",
                "getDlrStatus" => string.Concat(Arg("MessageIds").Split(',').Select(id =>
                    $"<details><dlrStatus>{(issued.Contains(long.Parse(id)) ? 1 : 0)}</dlrStatus><messageId>{id}</messageId></details>"))
                    + "<message>ok</message><result>1</result>",
                _ => throw new InvalidOperationException(call.Name.LocalName),
            };
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + $"<ns:{call.Name.LocalName}Response xmlns:ns=\"{Ns}\"><return>{reply}</return></ns:{call.Name.LocalName}Response>"
                + "</s:Body></s:Envelope>";
        });
        factory = new ChannelFactory<CcApi>(new BasicHttpBinding(), new EndpointAddress(gateway.Url));
        api = factory.CreateChannel();
    }

    /// <summary>
    /// Ids count up from 9000, so the first accepted send gets 9000 and the second gets 9001.
    /// </summary>
    long Issue()
    {
        lock (issued)
        {
            issued.Add(9000 + issued.Count);
            return issued[^1];
        }
    }

    Task<wsCpMtResponse> Send(string receiver) =>
        api.wsCpMtAsync(new wsCpMtRequest("user", "pass", "CP01", "1", "0", receiver, "BRAND", "bulksms", "Xin chào", "0"));

    [Fact]
    public async Task SentMessagesLowerTheBalanceAndReportTheirStatus()
    {
        var first = (await Send("84987654321")).@return;
        var second = (await Send("84912345678")).@return;

        Assert.Equal(1, first.result1);
        Assert.True(first.messageIdSpecified);
        Assert.Equal("sent to 84912345678", second.message);
        Assert.NotEqual(first.messageId, second.messageId);

        // Two ids were issued, so the balance is 100 - 2 = 98; errDesc echoes the CPCode sent.
        var balance = (await api.checkBalanceAsync(new checkBalanceRequest("user", "pass", "CP01"))).@return;
        Assert.Equal(98m, balance.balance);
        Assert.Equal("CP01", balance.errDesc);

        // Ids 9000 and 9001 were issued and 1 was not, so the statuses come back 1, 1, 0 in
        // request order.
        var dlr = (await api.getDlrStatusAsync(new getDlrStatusRequest("user", "pass", "CP01", $"{first.messageId},{second.messageId},1"))).@return;
        Assert.Equal(1, dlr.result);
        Assert.Equal(new long[] { first.messageId, second.messageId, 1 }, dlr.details.Select(d => d.messageId));
        Assert.Equal(new[] { 1, 1, 0 }, dlr.details.Select(d => d.dlrStatus));
    }

    [Fact]
    public async Task EmptyReceiverIsRefusedWithoutMessageId()
    {
        // The refusal branch never calls Issue, so no messageId element is sent and the balance
        // stays at 100.
        var refused = (await Send("")).@return;

        Assert.Equal(0, refused.result1);
        Assert.Equal("ReceiverID is empty", refused.message);
        Assert.False(refused.messageIdSpecified);
        Assert.Equal(100m, (await api.checkBalanceAsync(new checkBalanceRequest("user", "pass", "CP01"))).@return.balance);
    }

    public void Dispose()
    {
        // Abort drops the client channels at once instead of closing them gracefully.
        factory.Abort();
        gateway.Dispose();
    }
}
