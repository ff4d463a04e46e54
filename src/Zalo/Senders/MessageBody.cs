/*
 * An outgoing message holding text, one attachment, or both. Neither is required here.
 */
namespace Sytevo.CommonLib.Zalo.Senders
{
    public class MessageBody
    {
        public string text { get; set; }
        public Attachment attachment { get; set; }


    }
}
