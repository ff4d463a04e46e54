/*
 * Message part of an incoming webhook event, holding the text, the message id and any attachments.
 */
using System;
using System.Collections.Generic;

namespace Sytevo.CommonLib.Zalo.HookModels
{
    public class MessageBody
    {
        public String text { get; set; }
        public String msg_id { get; set; }
        public List<Attachment> attachments { get; set; }
    }
}
