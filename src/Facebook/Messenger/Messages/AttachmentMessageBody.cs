/*
 * Wraps an Attachment so that MessageRoot serializes it as the message's attachment field.
 */
using Sytevo.CommonLib.Facebook.Messenger.Buttons;


namespace Sytevo.CommonLib.Facebook.Messenger.Messages
{
    public class AttachmentMessageBody
    {
        public AttachmentMessageBody(Attachment attachment)
        {
            this.attachment = attachment;
        }

        public Attachment attachment { get; set; }
    }
}
