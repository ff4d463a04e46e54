/*
 * Template payload for a media message: the constructor fixes template_type to the media value,
 * sharable toggles the native share button, and elements holds the media description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Sytevo.CommonLib.Facebook.Messenger.Payloads.PayloadTemplates
{
    public class MediaTemplatePayload : TemplatePayload
    {
        public MediaTemplatePayload()
        {
            // Set here so callers do not need to pick the template type.
            this.template_type = TEMPLATE_TYPE_MEDIA;
        }

        [Description("Optional. Set to true to enable the native share button in Messenger for the template message. Defaults to false.")]
        public bool sharable { get; set; }

        /// <summary>
        /// Array cho phép tối đa 1 phần tử
        /// </summary>  
        [Description("An array containing 1 element object that describe the media in the message. A maximum of 1 element is supported.")]
        public List<MediaElement> elements { get; set; }
    }
}
