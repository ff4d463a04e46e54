/*
 * The action attached to a list item or button. Its type is meant to hold one of the constants
 * below, with url used for opening a link and a dynamic payload for the other kinds.
 */
using System;
using System.ComponentModel;

namespace Sytevo.CommonLib.Zalo.Senders.Elemenets
{
    public class ListItemAction
    {
        /// <summary>
        /// These constants are the known type values. Nothing in this class makes type use one of
        /// them.
        /// </summary>
        public const String TYPE_OPEN_URL = "oa.open.url";
        public const String TYPE_SHOW_PAYLOAD = "oa.query.show";
        public const String TYPE_HIDE_PAYLOAD = "oa.query.hide";
        public const String TYPE_OPEN_SMS = "oa.open.sms";

        public const String TYPE_OPEN_PHONE = "oa.open.phone";

        [Description("oa.open.url/oa.open.url")]
        public String type { get; set; }
        public string url { get; set; }

        [Description("đối với loại opensms thì nó là 1 object: payload: {\r\n       \'content\':\'alo\',\r\n       \'phone_code\':\'84123456789\'\r\n  }\r\nHOẶC với loại openphone thì nó có dạng:\r\npayload: {\r\n       phone_code:\'84123456789\'\r\n   }\r\n")]
        public dynamic payload { get; set; }

    }
}
