using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using System.Collections.Generic;

namespace Sytevo.CommonLib.Facebook.Messenger.Payloads.Templates
{
    /// <summary>
    /// dùng để tạo một trang chứa hình ảnh, thông tin trang và một vài nút
    /// https://developers.facebook.com/docs/messenger-platform/send-messages/template/generic
    /// </summary>
    public class GenericTemplatePayload : TemplatePayload
    {
        /// <summary>
        /// These are the values for image_aspect_ratio. The property is a plain string, so other
        /// values are not rejected here.
        /// </summary>
        public const string HORIZONTAL_RATIO = "horizontal";
        public const string SQUARE_RATIO = "square";

        public GenericTemplatePayload()
        {
            this.template_type = TEMPLATE_TYPE_GENERIC;

        }

        /// <summary>
        /// Both properties are left null unless the caller sets them.
        /// </summary>
        public string image_aspect_ratio { get; set; }
        public List<Element> elements { get; set; }
        
    }
}
