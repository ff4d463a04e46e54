using System.ComponentModel;

namespace Sytevo.CommonLib.Facebook.Messenger.Buttons
{
    /// <summary>
    /// Open a Webview (in-messenger browser). 
    /// The target URI of a Webview is set via the url field. Webviews can be used to open up any general webpage, however they also come with a special extension to Messenger Platform's JSON-based messaging API, called the MessengerExtensions JavaScript library. 
    /// 
    /// In their simplest form, Webviews can be used to present any webpage to the user inside of Messenger. 
    /// The only con here is that the developers won't have access to the user's _facebook identity (the developer won't know how to identify the user). However, Webviews also come with the ability to authenticate the user's Messenger identity via Account Linking.
    /// 
    /// https://developers.facebook.com/docs/messenger-platform/send-messages/buttons#weburl
    /// </summary>
    public class WebUrlButton : UrlButton
    {
        /// <summary>
        /// messenger_extensions starts false and fallback_url starts null; fallback_url may only be
        /// set when messenger_extensions is true.
        /// </summary>
        public WebUrlButton(string _url)
        {
            // The base constructor has already set WEBURL_TYPE, so this assignment does not change
            // it; url is stored as given.
            this.type = WEBURL_TYPE;
            this.url = _url;
        }

        /// <summary>
        /// Chiều cao của khung webview tính theo phần trăm của cửa sổ trình duyệt
        /// ("compact", "tall", "full"). Mặc định là full.
        /// </summary>
        [Description("Optional. Height of the Webview. Valid values: compact, tall, full. Defaults to full.")]
        public string webview_height_ratio { get; set; }
        /// <summary>
        /// These are the only values the platform accepts for webview_height_ratio. The property is
        /// a plain string, so nothing here enforces them.
        /// </summary>
        public const string RATIO_TALL = "tall";
        public const string RATIO_FULL = "full";
        public const string RATIO_COMPACT = "compact";


        /// <summary>
        /// Bắt buộc phải là true nếu có dùng API được expose bởi thư viện MessengerExtensionSDK (chỉ có trong url button và login button)
        /// </summary>
        [Description("Optional. Must be true if using Messenger Extensions.")]
        public bool messenger_extensions { get; set; }

        /// <summary>
        /// Địa chỉ dành cho các client không hỗ trợ MessengerExtensionSDK. Default là URL chính
        /// YC: phải là link https, phải cùng domain với url
        /// </summary>
        [Description("The URL to use on clients that don't support Messenger Extensions. If this is not defined, the url will be used as the fallback. It may only be specified if messenger_extensions is true.")]
        public string fallback_url { get; set; }
    }
}
