/*
 * Body of an incoming webhook event, with sender, recipient, a raw timestamp string, the message,
 * and a CreatedTime stamp.
 */
using System;
using System.ComponentModel;

namespace Sytevo.CommonLib.Zalo.HookModels
{
    [Description("Sự kiện gửi đến zalo hook thông qua body")]
    public class ZaloMessage
    {
        public String event_name { get; set; }
        public String app_id { get; set; }
        public ZaloObjectId sender { get; set; }
        public ZaloObjectId recipient { get; set; }
        public String timestamp { get; set; }
        public String user_id_by_app { get; set; }
        public MessageBody message { get; set; }


        protected DateTime _createdTime;

        /// <summary>
        /// The getter returns DateTime.Now whenever the stored value is earlier than the cutoff,
        /// which includes an unset default(DateTime).
        /// </summary>
        public DateTime CreatedTime { get {
                return _createdTime < new DateTime(2000, 1, 1) ? DateTime.Now : _createdTime;
            } set {
                // The setter ignores the assigned value and stores the current time, so
                // deserializing or assigning any date records the moment of assignment.
                _createdTime = DateTime.Now;
            } }


    }
   




    public class ZaloObjectId
    {
        public String id { get; set; }

    }
}
