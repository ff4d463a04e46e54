/*
 * Builds push notifications and posts them to the OneSignal REST API for a list of player ids. The
 * constructor reads the app id and key from AppConfig. Callers then set the text and options, add
 * devices and call Push, which splits the device list into pages of at most 1000 ids and sends one
 * POST per page. Push(string) sends to a single id, returns the response text and, unlike the
 * paged path, lets errors reach the caller.
 */
using Sytevo.CommonLib.Config;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Sytevo.CommonLib.Notification
{
    public class OneSignalPushNotification
    {

        public string title { get; set; }

        public string body { get; set; }

        public List<string> devices { get; set; }//là player_id của onesignal

        public string api_key { get; set; }

        public string app_id { get; set; }

        public object data { get; set; }


        public string icon { get; set; }
        public string big_picture { get; set; }
        public string android_group { get; set; }

        public string sound { get; set; }
        /// <summary>
        /// Android gets the sound name unchanged, while iOS gets ".caf" appended: "ding" becomes
        /// "ding.caf", and when sound.IsNullOrEmpty() is true it is "sound.caf".
        /// </summary>
        public string android_sound => sound;
        public string ios_sound => sound.IsNullOrEmpty() ? "sound.caf" : (sound + ".caf");



        /// <summary>
        /// Diasble LED, bật thì iphone nếu đang spam sẽ rung :D gây khó chịu. Những bài quan trọng mới rung :)
        /// </summary>
        public bool vibrate { get; set; }
        public OneSignalPushNotification()
        {
            devices = new List<string>();
            data = null;
            app_id = AppConfig.OneSignalAppId;
            api_key = AppConfig.OneSignalAppKey;
            icon = "";
            big_picture = "";
            android_group = "0";
            sound = "";
            vibrate = false;
        }

        public void AddDevice(string token)
        {
            // The Contains check keeps each token once, so adding the same id twice still sends it
            // one notification.
            if (!devices.Contains(token))
                devices.Add(token);
        }

        public void Push()
        {
            int countMax = 1000;


            // The page count is the ceiling of devices/1000. For 2500 devices that is 2, plus 1
            // for the remainder, so three requests of 1000, 1000 and 500; an empty list sends
            // nothing.
            var numOfPage = devices.Count / countMax;
            if (devices.Count % countMax != 0) numOfPage++;
         

            for (int i = 0; i < numOfPage; i++)
            {
                List<string> playerids = devices.Skip(i * countMax).Take(countMax).ToList();
                this.Push(playerids);

            }
        }
        /// <summary>
        /// The body passes through RemoveHtmlTag, and large_icon falls back to the default icon
        /// name. When data is null, the payload's data becomes an object holding only the vibrate
        /// flag, so vibrate is sent only when no data is set.
        /// </summary>
        void Push(List<string> playerids)
        {
            try
            {
                var notification = new
                {
                    app_id = app_id,
                    contents = new { en = this.body.RemoveHtmlTag() },
                    headings = new { en = this.title },
                    large_icon = icon.IsNullOrEmpty() ? "ic_stat_onesignal_default" : icon,
                    small_icon = "ic_stat_onesignal_default",
                    big_picture = big_picture,
                    include_player_ids = playerids,
                    android_group = android_group,
                    android_sound = android_sound,
                    ios_sound = ios_sound,
                    data = data != null ? data : new { vibrate = vibrate }
                };


                var jsonBody = JObject.FromObject(notification).ToString();

                var request = (HttpWebRequest)WebRequest.Create("https://onesignal.com/api/v1/notifications");
                

                request.Method = "POST";
                request.KeepAlive = false;

                var postBytes = System.Text.Encoding.UTF8.GetBytes(jsonBody);
                request.ContentType = "application/json";
                request.ContentLength = postBytes.Length;
                // The key is sent after "Basic " in the Authorization header.
                request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + api_key);
                var postStream = request.GetRequestStream();
                postStream.Write(postBytes, 0, postBytes.Length);
                postStream.Close();
                // The response is read and discarded. Any exception here, including a WebException
                // for an error status, is caught, so one failing page doesn't stop the later ones.
                var response = request.GetResponse();
                var responseStream = new StreamReader(response.GetResponseStream());
                var result = responseStream.ReadToEnd();
                responseStream.Close();
            }
            catch(Exception ex)
            {

            }

        }
        public string Push(string playerid)
        {
            List<string> playerids = new List<string>();
            playerids.Add(playerid);

            // This payload leaves out the sounds and data, so the sound and vibrate settings don't
            // apply to single-device pushes.
            var notification = new

            {
                app_id = app_id,
                contents = new { en = this.body.RemoveHtmlTag() },
                headings = new { en = this.title },
                large_icon = icon.IsNullOrEmpty() ? "ic_stat_onesignal_default" : icon,
                small_icon = "ic_stat_onesignal_default",
                big_picture = big_picture,
                include_player_ids = playerids,
                android_group = android_group,
            };
            var jsonBody = JObject.FromObject(notification).ToString();


            var request = (HttpWebRequest)WebRequest.Create("https://onesignal.com/api/v1/notifications");

            request.Method = "POST";
            request.KeepAlive = false;


            var postBytes = System.Text.Encoding.UTF8.GetBytes(jsonBody);
            request.ContentType = "application/json";
            request.ContentLength = postBytes.Length;
            request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + api_key);
            var postStream = request.GetRequestStream();
            postStream.Write(postBytes, 0, postBytes.Length);
            postStream.Close();
            // There is no try block, so a WebException from an error status reaches the caller; on
            // success the raw response body is returned.
            var response = request.GetResponse();
            var responseStream = new StreamReader(response.GetResponseStream());
            var result = responseStream.ReadToEnd();
            responseStream.Close();
            return result;
        }
    }
}
