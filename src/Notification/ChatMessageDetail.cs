/*
 * Carries one chat message between a sender and a receiver, with each side's id, type, name and
 * avatar; SinalRSender serializes it as JSON.
 */
using System;

namespace Sytevo.CommonLib.Notification
{
    public class ChatMessageDetail
    {

        public string SenderId { get; set; }
        public string ReceiverId { get; set; }

        public string SenderType { get; set; }
        public string ReceiverType { get; set; }

        public string SenderName { get; set; }
        public string ReceiverName { get; set; }

        public string Message { get; set; }
        /// <summary>
        /// Time is written and read through the custom date converter.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Sytevo.CommonLib.CustomConvert.CustomDateTimeConverter))]
        public DateTime Time { get; set; }

        public string SenderAvatar { get; set; }
        public string ReceiverAvatar { get; set; }

        public bool Direction { get; set; }
    }
}
