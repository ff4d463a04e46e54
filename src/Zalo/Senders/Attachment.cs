/*
 * Base for outgoing attachments. The subclasses set type and payload in their constructors.
 */
using System.ComponentModel;

namespace Sytevo.CommonLib.Zalo.Senders
{
    public abstract class Attachment
    {
        [Description("template/file")]
        public string type { get; set; } 
        public object payload { get; set; } 
    }
}
