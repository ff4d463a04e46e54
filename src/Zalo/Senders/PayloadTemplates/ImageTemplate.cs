/*
 * Media template for images, built from a list of elements. Each element is given by url or by
 * attachment id, and its media_type is fixed to "image".
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Sytevo.CommonLib.Zalo.Senders.PayloadTemplates
{
    public class ImageTemplate : Template
    {
        /// <summary>
        /// The list is stored as passed, without copying, and may be null.
        /// </summary>
        public ImageTemplate(List<ImageMediaElement> elements)
        {
            this.template_type = "media";
            this.elements = elements;
        }

        public List<ImageMediaElement> elements { get; set; }
    }

    public class ImageMediaElement
    {
        /// <summary>
        /// The parameterless constructor is for elements that use attachment_id instead of url.
        /// </summary>
        public ImageMediaElement() { }
        public ImageMediaElement(string url)
        {
            this.url = url;
        }
        public string media_type { get {
                return "image";
            } }

        [Description("Attach 1 id tài nguyên ảnh có sẵn hoặc url")]
        public string attachment_id { get; set; }

        public string url { get;  set; }
    }
}
