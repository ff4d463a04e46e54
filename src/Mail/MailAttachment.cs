/*
 * Holds a named mail attachment and turns its content into a UTF-8 stream, either as JSON or
 * through ToString depending on Type, which defaults to Text.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Sytevo.CommonLib.Mail
{
    public class MailAttachment
    {
        public MailAttachment(string fileName, object content)
        {
            Content = content;
            FileName = fileName;
            Type = AttachmentType.Text;
        }

        public object Content { get; set; }

        public string FileName { get; set; }

        public AttachmentType Type { get; set; }

        public async Task<MemoryStream> ContentToStreamAsync()
        {
            string text;
            switch (Type)
            {
                case AttachmentType.Json:
                    text = Newtonsoft.Json.JsonConvert.SerializeObject(Content);
                    break;

                case AttachmentType.Text:
                    text = Content.ToString();
                    break;

                default:
                    // Any Type value other than Json or Text, such as a cast integer, throws here.
                    throw new ArgumentOutOfRangeException();
            }

            var stream = new MemoryStream();
            // The writer is not disposed, because disposing a StreamWriter also closes the stream
            // that is returned.
            var writer = new StreamWriter(stream, Encoding.UTF8);
            await writer.WriteAsync(text);
            await writer.FlushAsync();
            // Rewinding lets the reader start at the first byte rather than at the end of the
            // text.
            stream.Position = 0;

            return stream;
        }

        public enum AttachmentType
        {
            Json,
            Text
        }
    }
}
