/*
 * Payload that refers to a previously uploaded Messenger attachment by its id, which the
 * constructor requires and keeps in attachment_id.
 */
namespace Sytevo.CommonLib.Facebook.Messenger.Attatchments
{
    /// <summary>
    /// https://developers.facebook.com/docs/messenger-platform/send-messages#file_attachments
    /// </summary>
    public class MediaFileAttachmentPayload
    {
        public MediaFileAttachmentPayload(string attachment_id)
        {
            this.attachment_id = attachment_id;
        }

        public string attachment_id { get; set; }
    }
}
