/*
 * Describes one card of a generic template: a title, optional image and subtitle, a tap action,
 * and a list of buttons. The class only holds values and enforces none of the limits named in its
 * descriptions.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;

namespace Sytevo.CommonLib.Facebook.Messenger
{
    // https://developers.facebook.com/docs/messenger-platform/send-messages/template/generic#properties
    public class Element
    {
        /// <summary>
        /// This is the only property without a Description marking it optional.
        /// </summary>
        public string title { get; set; }
        [Description("Optional. The URL of the image to display in the template.")]
        public string image_url { get; set; }
        [Description("Optional. The subtitle to display in the template. 80 character limit.")]
        public string subtitle { get; set; }
        /// <summary>
        /// The tap action is typed as WebUrlButton rather than Button.
        /// </summary>
        [Description("Optional. The default action executed when the template is tapped. Accepts the same properties as URL button, except title.")]
        public WebUrlButton default_action { get; set; }
        [Description("Optional. An array of buttons to append to the template. A maximum of 3 buttons per element is supported.")]
        public List<Button> buttons { get; set; }
    }
}
