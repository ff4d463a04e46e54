/*
 * A URL button whose type is set to the login type on construction.
 */
namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    public class LoginButton : UrlButton
    {
        public LoginButton(string _url)
        {
            this.type = LOGIN_TYPE;
            this.url = _url;
        }
    }
}
