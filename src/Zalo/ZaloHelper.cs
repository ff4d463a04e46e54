/*
 * Builds OAuth and permission URLs for Zalo's login flows and calls its HTTP endpoints through
 * HttpHelper. Static members cover steps that happen before an OA token exists, or that take a
 * caller-supplied token: building URLs, exchanging a code for a token, and reading user or OA
 * info. Instance methods use the OA token passed to the constructor as the access_token query
 * parameter. Each message sender builds an object with recipient.user_id and message, serializes
 * it to JSON and POSTs it. OAV2_SendFile uploads through UploadV2 first and sends only when a
 * token comes back; most read or parse failures are turned into null.
 */
using Sytevo.CommonLib.Http;
using Sytevo.CommonLib.Zalo.Senders;
using Sytevo.CommonLib.Zalo.Senders.Attachments;
using Sytevo.CommonLib.Zalo.Senders.Elemenets;
using Sytevo.CommonLib.Zalo.Senders.PayloadTemplates;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Sytevo.CommonLib.Zalo
{
    public class ZaloHelper
    {
        /// <summary>
        /// Placeholder {0} is the app id and {1} the redirect URI; GetOaAuthenticationURL fills
        /// them.
        /// </summary>
        public const string SUBSCRIBE_LINK = "https://oauth.zaloapp.com/v3/oa/permission?app_id={0}&redirect_uri={1}";
        /// <summary>
        /// Placeholders are the app id, app secret and authorization code, in that order.
        /// </summary>
        public const string GET_TOKEN_LINK = "https://oauth.zaloapp.com/v3/access_token?app_id={0}&app_secret={1}&code={2}";
        /// <summary>
        /// GetAuthUrl fills this with the app id, the redirect URI and the caller's state value,
        /// which passes through unchanged.
        /// </summary>
        public const string AUTH_LINK = "https://oauth.zaloapp.com/v3/auth?app_id={0}&redirect_uri={1}&state={2}";
        public const string OA_INFO_LINK = "https://openapi.zalo.me/v2.0/oa/getoa?access_token={0}";

        /// <summary>
        /// Set once at construction and embedded in the URL of every instance request.
        /// </summary>
        private string oa_token;
        public ZaloHelper(string oa_token)
        {
            this.oa_token = oa_token;
        }

        public static string GetOaAuthenticationURL(string app_id, string redirect_uri)
        {
            return string.Format(SUBSCRIBE_LINK, app_id, redirect_uri);
        }

        public static string GetAuthUrl(string app_id, string redirect_uri, string state)
        {
            return string.Format(AUTH_LINK, app_id, redirect_uri, state);
        }

        public static object OA_GetInfo(string access_token)
        {
            var url = string.Format(OA_INFO_LINK, access_token);


            var resp = HttpHelper.ApiGetWithHeader(url);

            return resp;
        }

        public object OAV2_SendTextMessage(string uid, string text)
        {
            var url = $"https://openapi.zalo.me/v2.0/oa/message?access_token={oa_token}";

            // Serializes to {"recipient":{"user_id":uid},"message":{"text":text}}.
            var body = new
            {
                recipient = new { user_id = uid },
                message = new { text }
            };

            var postObj = JsonConvert.SerializeObject(body);

            var resp = HttpHelper.ApiPost(url, postObj);
            return resp;
        }

        public object OAV2_SendImages(string uid, string text, List<string> imageUrls)
        {
            var url = $"https://openapi.zalo.me/v2.0/oa/message?access_token={oa_token}";
            // Each image URL becomes one ImageMediaElement, in list order; a null imageUrls makes
            // Select throw before any request is sent.
            var message = new MessageBody
            {
                text = text,
                attachment = new TemplateAttachment(new ImageTemplate(imageUrls.Select(i => new ImageMediaElement(i)).ToList()))
            };
            var resp = HttpHelper.ApiPost(url, new
            {
                recipient = new { user_id = uid },
                message = message

            }.ToJson());
            return resp;
        }

        public object OAV2_SendList(string uid, string text, List<ListItemElement> elements = null, List<ListButtonElement> buttons = null)
        {
            var url = $"https://openapi.zalo.me/v2.0/oa/message?access_token={oa_token}";
            var message = new MessageBody
            {
                text = text,
                attachment = new TemplateAttachment(new ListTemplate(elements, buttons))
            };

            var resp = HttpHelper.ApiPost(url, new
            {
                recipient = new { user_id = uid },
                message = message
            }.ToJson());
            return resp;
        }
        public async Task<object> OAV2_SendFile(string uid, string filePath)
        {
            var url = $"https://openapi.zalo.me/v2.0/oa/message?access_token={oa_token}";

            // A null token means the upload failed, so no message is posted and the method returns
            // null.
            var upload_token = await this.UploadV2(filePath);
            if (upload_token != null)
            {
                // The message carries only the file attachment, with no text.
                var message = new MessageBody
                {
                    attachment = new FileAttachment(upload_token)
                };

                var resp = HttpHelper.ApiPost(url, new
                {
                    recipient = new { user_id = uid },
                    message = message
                }.ToJson());
                return resp;
            }
            return null;
        }

        public async Task<string> UploadV2(string filepath)
        {
            var url = $"https://openapi.zalo.me/v2.0/oa/upload/file?access_token={oa_token}";

            // OpenRead throws if the file cannot be opened; the stream is disposed only after the
            // awaited upload completes.
            using (var stream = System.IO.File.OpenRead(filepath))
            {
                var ret = await HttpHelper.Upload(url, stream, "file");
                // A token is returned only when the response exists and its error field is 0 (success).
                // Any other result falls through to null.
                if (ret != null && ret.error == 0)
                {
                    return ret.data.token;
                }
            }

            return null;
        }

        public object OAV2_GetProfile(string uid)
        {
            var body = new
            {
                user_id = uid
            };

            var data = body.ToJson();
            // The profile request goes by GET, with the JSON in the data parameter; for uid "123"
            // that is data={"user_id":"123"}.
            var url = $"https://openapi.zalo.me/v2.0/oa/getprofile?access_token={oa_token}&data={data}";

            var resp = HttpHelper.ApiGetWithHeader(url);
            if (resp != null)
            {
                // If reading data from the response throws, the error is swallowed and null is
                // returned.
                try
                {
                    return resp.data;
                }
                catch { }
            }
            return null;

        }

        /// <summary>
        /// Builds the same auth URL as AUTH_LINK, but without a state parameter.
        /// </summary>
        public static string GetZaloRedirLogin(string appid, string callbackurl)
        {
            return $"https://oauth.zaloapp.com/v3/auth?app_id={appid}&redirect_uri={callbackurl}";
        }

        public static string GetAccessToken(string appid, string appsecret, string code)
        {
            // Any exception during the request or while reading access_token yields null rather
            // than propagating.
            try
            {
                var url = $"https://oauth.zaloapp.com/v3/access_token?app_id={appid}&app_secret={appsecret}&code={code}";
                var result = HttpHelper.ApiGetWithHeader(url);
                return result.access_token;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The default fields value is a comma-separated list sent as the fields query parameter.
        /// </summary>
        public static ZaloUserInfo GetUserInfo(string user_token, string fields = "id,birthday,gender,picture,name")
        {
            try
            {
                var url = $"https://graph.zalo.me/v2.0/me?access_token={user_token}&fields={fields}";
                var result = HttpHelper.ApiGetWithHeader(url);
                // Picture defaults to an empty string, and the inner try keeps a response without
                // picture.data.url from discarding the other fields.
                var picture = "";
                try
                {
                    picture = result.picture.data.url;
                }
                catch
                {

                }



                // The remaining fields are copied straight from the response; if any read throws,
                // the outer catch returns null.
                return new ZaloUserInfo
                {
                    name = result.name,
                    birthday = result.birthday,
                    gender = result.gender,
                    id = result.id,

                    picture = picture
                };
            }
            catch
            {
                return null;
            }
        }
    }
}
