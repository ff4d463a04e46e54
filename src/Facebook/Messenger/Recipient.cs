/*
 * Identifies who receives a message. The constructor sets id; user_ref, post_id and comment_id
 * stay null unless the caller assigns them. MessengerHelper builds every recipient from a uid
 * through the constructor alone.
 */
using Sytevo.CommonLib.Facebook.Messenger.Messages;
using System.ComponentModel;


namespace Sytevo.CommonLib.Facebook.Messenger
{
    public class Recipient
    {
        /// <summary>
        /// Every send method in MessengerHelper passes its uid straight in here.
        /// </summary>
        public Recipient(string id)
        {
            this.id = id;
        }

        [Description("Page Scoped User ID (PSID) of the message recipient. The user needs to have interacted with any of the Messenger entry points in order to opt-in into messaging with the Page. Note that Facebook Login integrations return user IDs are app-scoped and will not work with the Messenger platform.")]
        public string id { get; set; }

        [Description("Used for the checkbox plugin.")]
        public string user_ref { get; set; }

        [Description("Used for Private Replies to reference the visitor post to reply to.")]
        public string post_id { get; set; }

        [Description("Used for Private Replies to reference the post comment to reply to.")]
        public string comment_id { get; set; }

    }
}
