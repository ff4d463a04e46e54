/*
 * Request body for the notify server: the recipient ids plus one message string.
 */
using System.Collections.Generic;

namespace Sytevo.CommonLib.Notification
{
    public class SinalRMessageRequest
    {
        public List<string> ToIds { get; set; }

        public string Message { get; set; }
    }
}
