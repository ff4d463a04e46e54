/*
 * Template payload for open graph messages that sets its template type on construction and lists
 * open graph elements.
 */
using System.Collections.Generic;

namespace Sytevo.CommonLib.Facebook.Messenger.Payloads.PayloadTemplates
{
    public class OpenGraphTemplatePayload : TemplatePayload
    {
        public OpenGraphTemplatePayload()
        {
            this.template_type = TEMPLATE_OPEN_GRAPH;
        }

        public List<OpenGraphElement> elements { get; set; }
    }
}
