/*
 * Sends Messenger messages and page settings through the Graph API over HTTP, using the page token
 * given at construction. Each send method checks the token, appends it to an endpoint as
 * access_token, and builds a MessageRoot from a Recipient and a message body. It then serializes
 * that root as indented JSON, posts it through HttpHelper, and returns the raw response. The
 * subscription methods post to or delete from a page's subscribed_apps edge and reduce the reply
 * to its success flag. GetProfile and the static token exchange issue GET requests. The token is
 * assigned only in the constructor.
 */
using System;
using System.Collections.Generic;
using Sytevo.CommonLib.Facebook.Messenger;
using Sytevo.CommonLib.Facebook.Messenger.Buttons;
using Sytevo.CommonLib.Facebook.Messenger.Messages;
using Sytevo.CommonLib.Facebook.Messenger.Payloads;
using Sytevo.CommonLib.Facebook.Messenger.Templates;
using Sytevo.CommonLib.Http;


namespace Sytevo.CommonLib.Facebook
{
    public class MessengerHelper
    {
        /// <summary>
        /// A null or empty token makes each method that calls IsNullOrEmpty throw before any
        /// request is built.
        /// </summary>
        string page_token = null;
        /// <summary>
        /// This is the messages endpoint for the page that owns the token. Each send method adds
        /// the token to it as a query parameter.
        /// </summary>
        const string api_url = "https://graph.facebook.com/v5.0/me/messages";

        public MessengerHelper(string page_access_token)
        {
            page_token = page_access_token;
        }

        /// <summary>
        /// Posts a plain text message, leaving messaging_type unset. For example, SendText("42",
        /// "Hi") posts a root whose recipient id is "42" and whose text is "Hi".
        /// </summary>
        public object SendText(string uid, string text)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            TextMessageBody txt = new TextMessageBody(text);
            MessageRoot root = new MessageRoot(new Recipient(uid), txt);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// type is meant to be one of the Attachment media constants (image, video, audio or file).
        /// url and is_reusable are handed to MediaUrlAttachmentPayload, which becomes the
        /// attachment payload.
        /// </summary>
        public object SendMedia(string uid, string type, string url, bool is_reusable = true)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            // The variable is named messagesUrl because the url parameter already holds the media
            // address.
            string messagesUrl = $"{api_url}?access_token={page_token}";

            Attachment media = new Attachment(type: type, payload: new MediaUrlAttachmentPayload(url, is_reusable));

            AttachmentMessageBody body = new AttachmentMessageBody(media);
            MessageRoot root = new MessageRoot(new Recipient(uid), body);

            var resp = HttpHelper.ApiPost(messagesUrl, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// Subscribes the app to the listed webhook fields for channelId. Here the token travels in
        /// the JSON body rather than the query string. The method returns false when HttpHelper
        /// returns null, and otherwise the response's success member.
        /// </summary>
        public bool subscribePage(string channelId)
        {
            string url= $"https://graph.facebook.com/v5.0/{channelId}/subscribed_apps?subscribed_fields=feed,messages,messaging_postbacks,message_reactions,messaging_account_linking,messaging_handovers";
            var resp = HttpHelper.ApiPost(url, new { access_token = page_token }.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));
            return (resp == null) ? false : resp.success;
        }
        /// <summary>
        /// Removes the app subscription for channelId with the token in the query string. A null
        /// response maps to false, as in subscribePage.
        /// </summary>
        public bool unsubscribePage(string channelId)
        {
            string url = $"https://graph.facebook.com/v5.0/{channelId}/subscribed_apps?access_token={page_token}";
            var resp = HttpHelper.ApiDelete(url);
            return (resp == null) ? false : resp.success;
        }

        /// <summary>
        /// Sends text with caller-built quick reply items. The list passes through unchanged, so
        /// its order is the order of the JSON array. For example, two items built with
        /// QuickReplyItem(title, payload) both serialize with content_type "text".
        /// </summary>
        public object SendQuickReplyOptionButton(string uid, string text, List<QuickReplyItem> items)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            QuickReplyMessageBody txt = new QuickReplyMessageBody(text, items);
            MessageRoot root = new MessageRoot(new Recipient(uid), txt);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// Sends text with one location-type quick reply item whose title and payload stay null.
        /// </summary>
        public object SendLocationQuickReply(string uid, string text)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            QuickReplyMessageBody txt = new QuickReplyMessageBody(text, new List<QuickReplyItem>()
            {
                new QuickReplyItem(QuickReplyItem.LOCATION_TYPE)
            });
            MessageRoot root = new MessageRoot(new Recipient(uid), txt);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// Follows the same path as SendLocationQuickReply, but the single item has the user_email
        /// type.
        /// </summary>
        public object SendEmailQuickReply(string uid, string text)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            QuickReplyMessageBody txt = new QuickReplyMessageBody(text, new List<QuickReplyItem>()
            {
                new QuickReplyItem(QuickReplyItem.EMAIL_TYPE)
            });
            MessageRoot root = new MessageRoot(new Recipient(uid), txt);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }
        /// <summary>
        /// Follows the same path again, with a single user_phone_number item.
        /// </summary>
        public object SendPhoneQuickReply(string uid, string text)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            QuickReplyMessageBody txt = new QuickReplyMessageBody(text, new List<QuickReplyItem>()
            {
                new QuickReplyItem(QuickReplyItem.PHONE_NUMBER_TYPE)
            });
            MessageRoot root = new MessageRoot(new Recipient(uid), txt);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// Builds a button template containing one call button from anonymous objects. The posted
        /// JSON therefore holds only type, title and payload for the button, and template_type,
        /// text and buttons for the template. phoneNumber goes in payload, as the Button
        /// constructor does for the call type.
        /// </summary>
        public object SendCallButton(string uid, string title, string phoneNumber, string text)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            var btn = new
            {
                type = Button.CALL_TYPE,
                title = title,
                payload = phoneNumber,
            };
            // This object becomes the payload of a template-type Attachment, so the template
            // fields sit under attachment.payload.
            var template = new
            {
                template_type = ButtonTemplatePayload.TEMPLATE_TYPE_BUTTON,
                text = text,
                buttons = new List<object>() { btn }
            };

            AttachmentMessageBody body = new AttachmentMessageBody(new Attachment(Attachment.TEMPLATE_TYPE, template));
            MessageRoot root = new MessageRoot(new Recipient(uid), body);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// Uses the same template path as SendCallButton, but the caller's ButtonTemplatePayload is
        /// the attachment payload. Nothing here inspects its contents.
        /// </summary>
        public object SendListButton(string uid, ButtonTemplatePayload payload)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"{api_url}?access_token={page_token}";

            AttachmentMessageBody body = new AttachmentMessageBody(new Attachment(Attachment.TEMPLATE_TYPE, payload));
            MessageRoot root = new MessageRoot(new Recipient(uid), body);

            var resp = HttpHelper.ApiPost(url, root.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// Reads first_name, last_name and profile_pic for uid through a GET on an unversioned
        /// Graph URL. There is no token check, and the method returns whatever ApiGetWithHeader
        /// returns.
        /// </summary>
        public object GetProfile(string uid)
        {
            string url = $"https://graph.facebook.com/{uid}?fields=first_name,last_name,profile_pic&access_token={page_token}";

            var resp = HttpHelper.ApiGetWithHeader(url);

            return resp;
        }

        /// <summary>
        /// Sets the page's persistent menu through the messenger_profile URL.
        /// </summary>
        public object SendPersistanceMenu(List<Button> buttons)
        {
            if (page_token.IsNullOrEmpty()) throw new Exception("Invalid page_token");

            string url = $"https://graph.facebook.com/v5.0/me/messenger_profile?access_token={page_token}";

            // Builds a single menu for the default locale with the composer left enabled. The
            // buttons become call_to_actions as given, so their order is the menu order.
            var persistMenu = new
            {
                persistent_menu = new List<object>()
                 {
                     new
                     {
                         locale = "default",
                         composer_input_disabled = false,
                         call_to_actions = buttons
                     }
                 }
            };
            // This is posted to messenger_profile rather than to the messages endpoint, so no
            // Recipient or MessageRoot is involved.
            var resp = HttpHelper.ApiPost(url, persistMenu.ToJson(formatting: Newtonsoft.Json.Formatting.Indented));

            return resp;
        }

        /// <summary>
        /// The method is static because it needs only the app credentials and the short-lived
        /// token, not a page token. It returns the response's access_token, or null when
        /// ApiGetWithHeader returns null.
        /// </summary>
        public static string GetExchangedAccessToken(string app_id, string app_secret, string shortLiveToken)
        {
            string url = $"https://graph.facebook.com/v2.10/oauth/access_token?grant_type=fb_exchange_token&client_id={app_id}&client_secret={app_secret}&fb_exchange_token={shortLiveToken}";
            var resp = HttpHelper.ApiGetWithHeader(url);
            return (resp != null) ? resp.access_token : null;
        }
    }
}
