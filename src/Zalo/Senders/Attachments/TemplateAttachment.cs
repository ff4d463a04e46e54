/*
 * Outgoing attachment of type "template". It carries the given Template object, together with its
 * subclass fields, as the object-typed payload.
 */
using Sytevo.CommonLib.Zalo.Senders.PayloadTemplates;

namespace Sytevo.CommonLib.Zalo.Senders.Attachments
{
    public class TemplateAttachment : Attachment
    {
        public TemplateAttachment(Template template)
        {
            this.type = "template";
            this.payload = template;
        }



    }
}
