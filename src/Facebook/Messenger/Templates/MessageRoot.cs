/*
 * Top-level send request pairing a recipient with a message object; the second constructor also
 * carries file data for sending a file from a physical path.
 */
using System.ComponentModel;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using Sytevo.CommonLib.Facebook.Messenger.Payloads;

namespace Sytevo.CommonLib.Facebook.Messenger.Templates
{
    /// <summary>
    /// Dùng để gửi tin tới 1 FB user
    /// https://developers.facebook.com/docs/messenger-platform/reference/send-api#request
    /// </summary>
    public class MessageRoot
    {
        public MessageRoot(Recipient recipient, object message_body)
        {
            this.recipient = recipient;
            this.message = message_body;
        }

        public MessageRoot(Recipient recipient, object message_body, string filedata)
        {
            this.recipient = recipient;
            this.message = message_body;
            // With no message body, a media URL payload with a null url is used so message is not
            // left null.
            if (message_body == null)
            {
                this.message = new MediaUrlAttachmentPayload(null);
            }
            this.filedata = filedata;
        }

        public Recipient recipient { get; set; }
        public object message { get; set; }

        [Description("Dùng trong trường hợp gửi file từ đường dẫn vật lý")]
        public string filedata { get; set; }
    }
}
