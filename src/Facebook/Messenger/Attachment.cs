/*
 * Represents one Messenger attachment as a type string plus a payload object. The payload is typed
 * as object so that media payloads, anonymous template objects and ButtonTemplatePayload instances
 * can all be passed to it.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.ComponentModel;


namespace Sytevo.CommonLib.Facebook.Messenger
{
    public class Attachment
    {
        /// <summary>
        /// These are the values expected in type; the constructor stores whatever string it is
        /// given without checking it.
        /// </summary>
        public const string IMAGE_TYPE = "image";
        public const string VIDEO_TYPE = "video";
        public const string AUDIO_TYPE = "audio";
        public const string FILE_TYPE = "file";
        public const string TEMPLATE_TYPE = "template";
        public Attachment(string type, object payload)
        {
            this.type = type;
            this.payload = payload;
        }

        public string type { get; set; }

        [Description("object that describes the attachment.")]
        public object payload { get; set; }
    }
}
