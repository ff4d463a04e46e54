/*
 * Sends one SMS through an HTTP gateway. It picks a port string from the carrier that GetTelco
 * returns for the phone number, then posts a JSON "txsms" command with basic authentication. The
 * constructor stores the credentials, the base URL and five per-carrier ports, and SendSMS reads
 * them on every call. The gateway's reply comes back as whatever HttpHelper.ApiClientPost returns,
 * typed as dynamic.
 */
using Sytevo.CommonLib.Http;
using IdentityModel.Client;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;

namespace Sytevo.CommonLib.Sms
{
    [Description("Gửi sms thông qua gateway synway SGM")]
    public class SynwayApi
    {
        private String username = "";
        private String password = "";
        private String hostname = "http://0.0.0.0";
        private String viettelPort = "";
        private String vinaPort = "";
        private String mobiPort = "";
        private String vnmPort = "";
        private String gmobiPort = "";
        /// <summary>
        /// Each port defaults to "-1" when omitted. The positional order is viettel, mobi, vina,
        /// vnm, gmobi, which is not the order of the fields, so callers passing ports by position
        /// must follow the parameter list.
        /// </summary>
        public SynwayApi(String username, String password, String hostname, String viettelPort = "-1", String mobiPort = "-1", String vinaPort = "-1", String vnmPort = "-1", String gmobiPort = "-1")
        {
            this.username = username;
            this.password = password;
            this.hostname = hostname;
            this.viettelPort = viettelPort;
            this.mobiPort = mobiPort;
            this.vinaPort = vinaPort;
            this.gmobiPort = gmobiPort;
            this.vnmPort = vnmPort;
        }

        public async Task<dynamic> SendSMS( string phone , string content , bool isunicode)
        {
            string telco = phone.GetTelco();
            // This "-1" is kept when the carrier string matches none of the five cases below.
            var port = "-1";
            switch(telco)
            {
                case "VIETTEL":
                    port = viettelPort;
                    break;
                case "VINAPHONE":
                    port = vinaPort;
                    break;
                case "MOBIFONE":
                    port = mobiPort;
                    break;
                case "VIETNAMMOBILE":
                    port = vnmPort;
                    break;
                case "GMOBILE": 
                    port = gmobiPort;
                    break;
            }
            // The commandcode field is "8" when isunicode is true and "0" otherwise.
            var body = new
            {
                command = "txsms",
                servicenumber = phone,
                port = port,
                commandcode = isunicode ? "8" : "0",
                content = content
            };

           
            var url = hostname + "/API/TaskHandle";



            // A new HttpClient is created for each send and disposed when the method returns.
            using var client = new HttpClient();
            client.SetBasicAuthentication(this.username, this.password);

            var response = await HttpHelper.ApiClientPost(
                client, url, body.ToJson(true, Newtonsoft.Json.Formatting.Indented), "application/json");





            return response; 

            

           
        }
    }
}
