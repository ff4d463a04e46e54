/*
 * Forwards chat messages and notifications to the server at AppConfig.NotifyServer. Each method
 * serializes its payload to JSON and puts that text in a SinalRMessageRequest's Message alongside
 * the recipient ids. It then serializes the request again, posts it as JSON through
 * HttpHelper.ApiPost and returns whatever that call returns. The chat methods take a
 * ChatMessageDetail and use the chat endpoints, while the notify methods accept any object.
 */
using Sytevo.CommonLib.Config;
using Sytevo.CommonLib.Http;
using System.Collections.Generic;

namespace Sytevo.CommonLib.Notification
{
    public class SinalRSender
    {
        public static object ChatOne(string UserId, ChatMessageDetail data)
        {
            // Message holds JSON text, so in the posted body it appears as an escaped string
            // inside the outer JSON and has to be parsed a second time.
            string _message = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            var body = new SinalRMessageRequest
            {
                ToIds = new List<string>() { UserId },
                Message = _message,
            };
            var response = HttpHelper.ApiPost($"{AppConfig.NotifyServer}/api/chat/sendone", Newtonsoft.Json.JsonConvert.SerializeObject(body), "application/json");

            return response;
        }
        public static object ChatMany(List<string> UserIds, ChatMessageDetail data)
        {
            string _message = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            var body = new SinalRMessageRequest
            {
                ToIds = UserIds,
                Message = _message,
            };
            var response = HttpHelper.ApiPost($"{AppConfig.NotifyServer}/api/chat/sendmany", Newtonsoft.Json.JsonConvert.SerializeObject(body), "application/json");

            return response;
        }


        /// <summary>
        /// Works like ChatOne, but posts any payload to the notify endpoint.
        /// </summary>
        public static object NotifyOne(string UserId, object data)
        {
            string _message = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            var body = new SinalRMessageRequest
            {
                ToIds = new List<string>() { UserId },
                Message = _message,
            };
            var response = HttpHelper.ApiPost($"{AppConfig.NotifyServer}/api/notify/sendone", Newtonsoft.Json.JsonConvert.SerializeObject(body), "application/json");

            return response;
        }

        public static object NotifyMany(List<string> UserIds, object data)
        {
            string _message = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            var body = new SinalRMessageRequest
            {
                ToIds = UserIds,
                Message = _message,
            };
            var response = HttpHelper.ApiPost($"{AppConfig.NotifyServer}/api/notify/sendmany",Newtonsoft.Json.JsonConvert.SerializeObject(body), "application/json");

            return response;
        }
    }
}
