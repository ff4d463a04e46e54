/*
 * Checks that SynwayApi.SendSMS posts a txsms task and picks the port and command code per number.
 * The handler given to Loopback echoes back the request path, the decoded Basic-auth user and the
 * parsed JSON body, so each case can assert on exactly what was sent.
 */
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Sms;
using Xunit;

public class SynwayApiTests
{
    static readonly Loopback server = new((r, _) =>
    {
        var sms = JObject.Parse(r.Body);
        // The header carries Base64 of "user:password" and the pair is kept whole, so a password
        // containing a colon, like "pa:ss", still compares intact.
        var user = Encoding.UTF8.GetString(Convert.FromBase64String(r.Headers["Authorization"].Replace("Basic ", "")));
        return JsonConvert.SerializeObject(new { path = r.Url.AbsolutePath, user, sms });
    });

    [Theory]
    [InlineData("0961234567", "1", true)]
    [InlineData("84901234567", "2", false)]
    [InlineData("0911234567", "3", true)]
    [InlineData("0521234567", "4", false)]
    [InlineData("+84 99 123 4567", "5", false)]
    [InlineData("0211234567", "-1", true)]
    public async Task GatewayPortFollowsTheCarrier(string phone, string port, bool unicode)
    {
        // The last five arguments are the port values the cases expect back. The number starting
        // 021 expects "-1", which is none of them. TrimEnd keeps the joined path at exactly
        // /API/TaskHandle.
        var api = new SynwayApi("admin", "pa:ss", server.Url.TrimEnd('/'), "1", "2", "3", "4", "5");

        var reply = (JObject)await api.SendSMS(phone, "Mã OTP 1234", unicode);

        var sms = reply["sms"];
        Assert.Equal(("/API/TaskHandle", "admin:pa:ss"), ((string)reply["path"], (string)reply["user"]));
        // The commandcode is expected to be "8" for unicode text and "0" otherwise.
        Assert.Equal(("txsms", phone, port, unicode ? "8" : "0", "Mã OTP 1234"),
            ((string)sms["command"], (string)sms["servicenumber"], (string)sms["port"], (string)sms["commandcode"], (string)sms["content"]));
    }
}
