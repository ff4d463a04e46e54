/*
 * Extends the text message body with a list of quick reply items. The list reference is stored as
 * given, so a null or empty list passes through unchanged.
 */
using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using Sytevo.CommonLib.Facebook.Messenger.Messages;
using System.Collections.Generic;

namespace Sytevo.CommonLib.Facebook.Messenger.Messages
{
    public class QuickReplyMessageBody:TextMessageBody
    {
        /// <summary>
        /// Sets text through the TextMessageBody constructor before storing the list.
        /// </summary>
        public QuickReplyMessageBody(string text, List<QuickReplyItem>quick_replies) :base(text)
        {
            this.quick_replies = quick_replies;
        }

        public List<QuickReplyItem>quick_replies { get; set; }
    }
}
