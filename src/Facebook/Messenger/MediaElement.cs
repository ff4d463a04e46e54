/*
 * Holds one media template element, which is either an image or a video, referenced by URL or by
 * attachment ID, with its buttons. None of the limits in the descriptions are enforced here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;

namespace Sytevo.CommonLib.Facebook.Messenger
{
    // https://developers.facebook.com/docs/messenger-platform/send-messages/template/media
    public class MediaElement
    {
        /// <summary>
        /// These are the allowed media_type values; nothing in the class checks that media_type
        /// holds one of them.
        /// </summary>
        public const string IMAGE_TYPE = "image";
        public const string VIDEO_TYPE = "video";

        [Description("The type of media being sent - image or video is supported.")]
        public string media_type { get; set; }
        [Description("The attachment ID of the image or video. Cannot be used if url is set.")]
        public string attachment_id { get; set; }
        [Description("The URL of the image. Cannot be used if attachment_id is set.")]
        public string url { get; set; }
        [Description("An array of button objects to be appended to the template. A maximum of 1 button is supported.")]
        public List<Button> buttons { get; set; }
    }
}
