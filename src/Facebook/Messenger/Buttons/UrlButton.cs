using System.ComponentModel;

namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class UrlButton : Button
    {
        /// <summary>
        /// Subclass constructors run after this one and may overwrite type, so WEBURL_TYPE is only
        /// the default.
        /// </summary>
        public UrlButton()
        {
            this.type = WEBURL_TYPE;
        }

        /// <summary>
        /// Bắt buộc đây phải là link https
        /// </summary>
        [Description("This URL is opened in a mobile browser when the button is tapped. Must use HTTPS protocol if messenger_extensions is true.")]
        public string url { get; set; }
    }
}
