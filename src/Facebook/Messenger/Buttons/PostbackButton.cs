/*
 * Button whose constructor sets the postback type, its title and the payload string returned on
 * tap.
 */
namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class PostbackButton : Button
    {
        public PostbackButton(string _title, string postbackParam)
        {
            this.type = POSTBACK_TYPE;
            this.title = _title;
            payload = postbackParam;
        }
    }
}
