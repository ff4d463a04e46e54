/*
 * Items shown in list templates. ListItemElement has a title, a subtitle, an image and an optional
 * default action. ListButtonElement is an action that adds only a title.
 */
using Sytevo.CommonLib.Zalo.Senders.PayloadTemplates;
using System.ComponentModel;

namespace Sytevo.CommonLib.Zalo.Senders.Elemenets
{
    public class ListItemElement
    {
        public ListItemElement()
        {

        }

        public ListItemElement(string title, string subtitle, string image_url, ListItemAction action = null)
        {
            this.title = title;
            this.subtitle = subtitle;
            this.image_url = image_url;
            this.default_action = action;
        }
        public string title { get; set; }

        /// <summary>
        /// Backing store for subtitle. It is protected so that reads go through the fallback below.
        /// </summary>
        protected string _subtitle { get; set; }

        /// <summary>
        /// Falls back to title when the stored subtitle is null or empty. For example, title "Sale"
        /// with no subtitle reads as "Sale".
        /// </summary>
        public string subtitle { get {
                return this._subtitle.IsNullOrEmpty() ? title : _subtitle;
            } set {
                _subtitle = value;
            } }


        public string image_url { get; set; }

        
        [Description("Nếu đây là element đầu tiên thì tham số này là không bắt buộc.")]
        public ListItemAction default_action { get; set; }


        /// <summary>
        /// Requires a non-empty title and image_url. The subtitle and the default action are not
        /// checked.
        /// </summary>
        public bool isValid()
        {
            return !title.IsNullOrEmpty() &&   !image_url.IsNullOrEmpty();
        }
    }

    [Description("Button là lai của ListItemElement và ListItemAction , tức là bao gồm cả hiển thị và hành động, nhưng phần hiển thị thì chỉ có title")]
    public class ListButtonElement  : ListItemAction 
    {
        public string title { get; set; }
    }
}
