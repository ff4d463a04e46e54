/*
 * Base for template payloads: holds the template_type strings that subclass constructors assign,
 * plus optional text and the chosen type.
 */
namespace Sytevo.CommonLib.Facebook.Messenger.Payloads
{
    public class TemplatePayload
    {
        public const string TEMPLATE_TYPE_BUTTON = "button";
        public const string TEMPLATE_TYPE_GENERIC = "generic";
        public const string TEMPLATE_TYPE_MEDIA = "media";
        public const string TEMPLATE_OPEN_GRAPH = "open_graph";

        public string text { get; set; }
        public string template_type { get; set; }
    }
}
