/*
 * Pairs a shared URL with the buttons that are shown alongside it.
 */
using System.Collections.Generic;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;

namespace Sytevo.CommonLib.Facebook.Messenger
{
    public class OpenGraphElement
    {
        public string url { get; set; }
        public List<Button> buttons { get; set; }
    }
}
