/*
 * Abstract base of payload templates. The subclasses set template_type in their constructors.
 */
using System;

namespace Sytevo.CommonLib.Zalo.Senders.PayloadTemplates
{
    public  abstract class Template
    {
        public String template_type { get; set; } 
    }

    
}
