/*
 * Models a Messenger button as flat string properties. Only the properties that the chosen type
 * needs are expected to be set. The type constants pick which properties matter, and the
 * three-argument constructor routes its data argument to match. Other fields such as the webview
 * settings are left to the caller.
 */
using System.ComponentModel;

namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class Button
    {
        // https://developers.facebook.com/docs/messenger-platform/reference/buttons/postback

        public const string POSTBACK_TYPE = "postback";
        public const string WEBURL_TYPE = "web_url";
        public const string CALL_TYPE = "phone_number";
        public const string GAMEPLAY_TYPE = "game_play";
        public const string LOGIN_TYPE = "account_link";
        public const string LOGOUT_TYPE = "account_unlink";
        public const string SHARE_TYPE = "element_share";

        /// <summary>
        /// GamePlayButton's constructor implicitly calls this one, then sets its own type.
        /// </summary>
        public Button() { }
        public Button(string type, string title, string data)
        {
            this.type = type;
            this.title = title;
            // Postback and call buttons carry data in payload, and web URL buttons carry it in
            // url. For any other type, data is dropped. For example, Button(CALL_TYPE, "Call",
            // "+123") leaves url null and payload "+123".
            switch (type)
            {
                case Button.POSTBACK_TYPE:
                case Button.CALL_TYPE:
                    this.payload = data;
                    break;
                case Button.WEBURL_TYPE:
                    this.url = data;
                    break;
            }
        }

        public string type { get; set; }
        public string title { get; set; }
        public string payload { get; set; }
        public string url { get; set; }
        [Description("<compact|tall|full>")]
        public string webview_height_ratio { get; set; }
        [Description("true/false")]
        public string messenger_extensions { get; set; }
        public string fallback_url { get; set; }
    }
}
