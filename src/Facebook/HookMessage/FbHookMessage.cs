using System.Collections.Generic;
using Newtonsoft.Json;

//Phải dùng class này để chạy WebHook (nếu ko DB sẽ ko tự deserialize được)
namespace Sytevo.CommonLib.Facebook.HookMessage
{
    /// <summary>
    /// Model được convert tự động từ POST data
    /// </summary>
    public class FbHookMessage
    {
        /// <summary>
        /// Là giá trị nhận được khi nhờ fb phê duyệt webhook, giá trị này được nhận từ request GET ?
        /// </summary>
        public string Object { get; set; }
        /// <summary>
        /// Object is capitalised because object is a C# keyword. Newtonsoft.Json matches property
        /// names case-insensitively, so Object is still filled from the JSON key.
        /// </summary>
        public List<FBMessagingEntry> entry { get; set; }
    }

    public class FBMessagingEntry
    {
        /// <summary>
        /// id khách trong 
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// time and timestamp keep the raw numbers from the payload; no unit conversion happens
        /// here.
        /// </summary>
        public long time { get; set; }
        public List<FBMessagingBody> messaging { get; set; }

    }

    public class FBMessagingBody
    {
        public FBObjectId sender { get; set; }
        public FBObjectId recipient { get; set; }
        public long timestamp { get; set; }
        /// <summary>
        /// message and postback are filled only when the JSON contains them, so either may be null
        /// after deserialization.
        /// </summary>
        public FBMessageBody message { get; set; }
        public FBPostback postback { get; set; }
    }

    public class FBPostback
    {
        public string title { get; set; }
        /// <summary>
        /// As an object property, Newtonsoft.Json fills this with a primitive or a JToken,
        /// depending on the JSON.
        /// </summary>
        public object payload { get; set; }
    }

    public class FBObjectId
    {
        public string id { get; set; }
    }

    public class FBMessageBody
    {
        public string mid { get; set; }
        public string text { get; set; }
        public List<FBAttachment> attachments { get; set; }
        public QuickReplyHook quick_reply { get; set; }//nếu gửi từ quick_replies 
    }


    public class FBAttachment
    {
        public string type { get; set; }
        public string url { get; set; }//dùng cho loại media
        public string title { get; set; } //Nếu chia sẻ từ message, loại location thì ko có title
        public FBPayload payload { get; set; }
    }

    public class QuickReplyHook
    {
        /// <summary>
        /// This works the same way as FBPostback.payload: it holds a primitive or a JToken.
        /// </summary>
        public object payload { get; set; }
    }

    public class FBPayload
    {
        public string url { get; set; }

    }
}
