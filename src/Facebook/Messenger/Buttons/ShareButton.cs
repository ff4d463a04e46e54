/*
 * Share button that sets its type on construction and can carry optional share_contents, an
 * attachment object.
 */
using System.ComponentModel;

namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class ShareButton : Button
    {
        public ShareButton()
        {
            this.type = SHARE_TYPE;
        }

        [Description("chỉ dùng nếu type=element_share, giá trị của nó là 1 attachment")]
        public object share_contents { get; set; }
    }
}
