/*
 * Models one quick reply option, typed by content_type, with optional title, payload, image and
 * webview fields. The two constructors cover either a bare typed option or a text option with a
 * title and payload.
 */
namespace Sytevo.CommonLib.Facebook.Messenger
{
    // https://developers.facebook.com/docs/messenger-platform/send-messages/quick-replies
    // Item này là option button các loại (text,location, phone, email)
    public class QuickReplyItem
    {
        public const string TEXT_TYPE = "text";
        public const string PHONE_NUMBER_TYPE = "user_phone_number";
        public const string LOCATION_TYPE = "location";
        public const string EMAIL_TYPE = "user_email";

        /// <summary>
        /// With no argument this yields a text item with everything else null. MessengerHelper
        /// passes the location, email and phone constants here, so title and payload stay null.
        /// </summary>
        public QuickReplyItem(string type = TEXT_TYPE)
        {
            this.content_type = type;
        }

        /// <summary>
        /// Always builds a text item. For example, QuickReplyItem("Yes", "YES") has content_type
        /// "text", title "Yes" and payload "YES".
        /// </summary>
        public QuickReplyItem(string title, string payload)
        {
            this.title = title;
            this.payload = payload;
            this.content_type = TEXT_TYPE;
        }

        public string content_type { get; set; }
        public string title { get; set; }
        public string payload { get; set; }
        public string image_url { get; set; }
        public string url { get; set; }
        public string webview_height_ratio { get; set; }
    }
}
