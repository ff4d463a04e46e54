/*
 * Template that asks for user info. It sets template_type to "request_user_info" and carries list
 * item elements.
 */
using Sytevo.CommonLib.Zalo.Senders.Elemenets;
using System.Collections.Generic;

namespace Sytevo.CommonLib.Zalo.Senders.PayloadTemplates
{
    public class RequestUserInfo:  Template
    {
        public RequestUserInfo()
        {
            template_type = "request_user_info";
        }


        public List<ListItemElement> elements { get; set; }
    }
}
