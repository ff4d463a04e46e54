/*
 * List template whose template_type is "list". It holds optional item elements and buttons, and
 * both stay null when they are not passed.
 */
using Sytevo.CommonLib.Zalo.Senders.Elemenets;
using System.Collections.Generic;
using System.ComponentModel;
using static System.Net.Mime.MediaTypeNames;

namespace Sytevo.CommonLib.Zalo.Senders.PayloadTemplates
{
    public class ListTemplate : Template
    {
        

        public ListTemplate(List<ListItemElement> elements = null, List<ListButtonElement> buttons = null)
        {
            template_type = "list";
            this.elements = elements;
            this.buttons = buttons;

        }

        [Description("element phải là 1 trong cac loại : ListItemElement")]

        public List<ListItemElement> elements { get; set; } 

     

        /// <summary>
        /// Buttons are ListItemAction objects that also carry a title.
        /// </summary>
        public List<ListButtonElement> buttons{ get; set; }
    }

    
}
