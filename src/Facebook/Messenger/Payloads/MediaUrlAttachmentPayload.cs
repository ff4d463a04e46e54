namespace Sytevo.CommonLib.Facebook.Messenger.Payloads
{
    /// <summary>
    /// Dùng để đính kèm file
    /// </summary>
    public class MediaUrlAttachmentPayload
    {
        /// <summary>
        /// is_reusable defaults to true, so an attachment is reusable unless false is passed. url
        /// may be null, as MessageRoot passes it.
        /// </summary>
        public MediaUrlAttachmentPayload(string url, bool is_reusable = true)
        {
            this.url = url;
            this.is_reusable = is_reusable;
        }

        /// <summary>
        /// Chỉ cần có url của nội dung
        /// </summary>
        public string url { get; set; }

        /// <summary>
        ///  Jun 30, 2017: When an attachment type is file, user can reuse the same attachment in another message.
        /// This can be done by setting is_reusable to true in the attachment payload. 
        /// When reusing an attachment, recipient parameters won't be required
        /// </summary>
        public bool is_reusable { get; set; }
    }
}
