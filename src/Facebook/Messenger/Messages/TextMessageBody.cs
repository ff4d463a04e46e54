/*
 * Holds the text of a Messenger message and an optional messaging_type. QuickReplyMessageBody
 * extends it with quick replies.
 */
using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using System.ComponentModel;


namespace Sytevo.CommonLib.Facebook.Messenger.Messages
{
    [Description("Đối tượng chat của facebook nó có thể có các option bổ xung như quick_replies,attachment")]
    public class TextMessageBody
    {
        /// <summary>
        /// These are candidate values for messaging_type; they are static fields, not constants.
        /// </summary>
        public static string TYPE_RESPONSE = "RESPONSE";
        public static string TYPE_UPDATE = "UPDATE";
        public static string TYPE_MESSAGE_TAG = "MESSAGE_TAG";

        /// <summary>
        /// Only text is set here; messaging_type stays null unless the caller assigns it.
        /// </summary>
        public TextMessageBody(string text)
        {
            this.text = text;
        }

        public string text { get; set; }

        [Description("Loại nhắn tin vd: RESPONSE,...")]
        public string messaging_type { get; set; }
    }
}
