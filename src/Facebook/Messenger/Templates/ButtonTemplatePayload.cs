/*
 * Button template payload: the constructor sets the button template type, and buttons holds the
 * buttons shown alongside the inherited text.
 */
using System.Collections.Generic;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using Sytevo.CommonLib.Facebook.Messenger.Payloads;

namespace Sytevo.CommonLib.Facebook.Messenger.Templates
{
    public class ButtonTemplatePayload : TemplatePayload
    {
        public ButtonTemplatePayload()
        {
            this.template_type = TEMPLATE_TYPE_BUTTON;
        }
        /// <summary>
        /// 1 đến 3 phần tử
        /// </summary>
        public List<Button> buttons { get; set; }
    }
}
