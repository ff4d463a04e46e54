/*
 * Outgoing attachment of type "file". Its payload is an anonymous object that carries the upload
 * token under the name token.
 */
namespace Sytevo.CommonLib.Zalo.Senders.Attachments
{
    public class FileAttachment : Attachment
    {
        public FileAttachment(string upload_token)
        {
            type = "file";
            payload = new { token = upload_token }; 
        }


    }
}
