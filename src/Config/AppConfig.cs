/*
 * Loads a key=value text file into a static dictionary and exposes typed settings read from it.
 * Init must run before any property is used; until then the dictionary is null, so properties
 * without a fallback throw, while those wrapped in try/catch return their built-in default.
 * Lookups use the exact key, so a missing key throws KeyNotFoundException from plain properties
 * and from Get. The guarded properties also turn unparsable numbers or booleans into their
 * fallback. ParseConfig applies the same parsing to any file but leaves the shared dictionary
 * untouched.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sytevo.CommonLib.Config
{
    public class AppConfig
    {

        /// <summary>
        /// Shared by all properties and replaced as a whole by each Init call.
        /// </summary>
        private static Dictionary<string, string> myDic;
        public static void Init(string FilePath)
        {
            // Lines starting with '#' and lines without '=' are skipped. Each remaining line
            // splits on its first '=' only, so "Key = a=b" gives key "Key" and value "a=b". A '#'
            // after leading spaces is not treated as a comment. A repeated key makes ToDictionary
            // throw, which leaves the previous dictionary in place.
            myDic = File.ReadLines(FilePath).Where(l => !l.StartsWith("#") && l.Contains("=")).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(s => s[0].Trim(), s => s[1].Trim());
        }

        public static Dictionary<string, string> ParseConfig(string FilePath)
        {
            // Returns a new dictionary built by the same rules as Init without changing the shared
            // settings, so a caller can use it to read another file.
            var dict = File.ReadLines(FilePath).Where(l => !l.StartsWith("#") && l.Contains("=")).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(s => s[0].Trim(), s => s[1].Trim());
            return dict;
        }

        public static string InfluxDbConnection
        {
            get
            {
                // The bare catch covers both a missing key and an Init that has not run, falling
                // back to a local InfluxDB address.
                try
                {
                    return myDic["InfluxDbConnection"];
                }
                catch
                {
                    return "http://localhost:8086";
                }
            }
        }

        public static string InfluxDbName
        {
            get
            {
                try
                {
                    return myDic["InfluxDbName"];
                }
                catch
                {
                    return "appreport";
                }
            }
        }

        public static string Get(string Key)
        {
            // No fallback: an unknown key throws KeyNotFoundException, and a call before Init
            // throws because the dictionary is null.
            return myDic[Key];
        }
        public static string ApiLink { get => myDic["ApiLink"]; }

        public static int ApiPort
        {
            get
            {
                // A missing key, non-numeric text or an out-of-range number all fall back to 5001.
                // The other port properties follow the same pattern with their own defaults.
                try
                {
                    return int.Parse(myDic["ApiPort"]);
                }
                catch
                {

                    return 5001;
                }
            }
        }

        public static int CloudPort
        {
            get
            {
                try
                {
                    return int.Parse(myDic["CloudPort"]);
                }
                catch
                {

                    return 5002;
                }
            }
        }

        public static int AdminPort
        {
            get
            {
                try
                {
                    return int.Parse(myDic["AdminPort"]);
                }
                catch
                {

                    return 5003;
                }
            }
        }

        public static int AuthPort
        {
            get
            {
                try
                {
                    return int.Parse(myDic["AuthPort"]);
                }
                catch
                {

                    return 5000;
                }
            }
        }
        /// <summary>
        /// The path settings here and below have no fallback. Each read is a fresh dictionary
        /// lookup, so a value changes only after another Init call.
        /// </summary>
        public static string RootFolder { get => myDic["RootFolder"]; }
        public static string TmpFolder { get => myDic["TmpFolder"]; }
        public static string instagram_callback { get => myDic["instagram_callback"]; }
        public static string NotifyServer { get => myDic["NotifyServer"]; }
        public static string OneSignalAppId { get => myDic["OneSignalAppId"]; }
        public static string OneSignalAppKey { get => myDic["OneSignalAppKey"]; }
        public static string AdminDBName { get => myDic["AdminDBName"]; }
        public static string ServerName { get => myDic["ServerName"]; }
        /// <summary>
        /// Parsed on every read with no fallback, so a missing key or a non-integer value throws to
        /// the caller.
        /// </summary>
        public static int CCU_Timeout_Minutes { get => int.Parse(myDic["CCU_Timeout_Minutes"]); }
        public static int Performance_Tracking_Time_Second { get => int.Parse(myDic["Performance_Tracking_Time_Second"]); }
        public static string WebThumbFolder { get => myDic["WebThumbFolder"]; }
        public static string AuthServerLogName
        {
            get
            {
                try
                {
                    return myDic["AuthServerLogName"];
                }
                catch
                {

                    // Falls back to a fixed log name when the key is absent.
                    return "WrtLink AuthServer";
                }
            }
        }
        public static string AdminDomain { get => myDic["AdminDomain"]; }
        public static string ShopProjectId { get => myDic["ShopProjectId"]; }

        public static string RedisHost { get => myDic["RedisHost"]; }
        public static int RedisPort
        {
            get
            {

                // Unlike the other ports, RedisPort has no fallback, so a missing or malformed
                // value throws.
                int port = int.Parse(myDic["RedisPort"]);
                return port;

            }
        }
        public static string RedisPass { get => myDic["RedisPass"]; }

        public static string ImageFolder { get => myDic["ImageFolder"]; }
        public static string ShopFolder { get => myDic["ShopFolder"]; }
        public static string RouterFolder { get => myDic["RouterFolder"]; }
        public static string AccountAvatarFolder { get => myDic["AccountAvatarFolder"]; }
        public static string SpinWheelFolder { get => myDic["SpinWheelFolder"]; }
        public static string EmployeeFolder { get => myDic["EmployeeFolder"]; }
        public static string ProductFolder { get => myDic["ProductFolder"]; }
        public static string ShopCardFolder
        {
            get
            {
                string shopcard = "shopcard";
                // The empty catch keeps the preset "shopcard" name when the key is absent or Init
                // has not run.
                try
                {
                    shopcard = myDic["ShopCardFolder"];
                }
                catch { }
                return shopcard;
            }
        }
        public static string PhotoTemplateFolder { get => myDic["PhotoTemplateFolder"]; }
        public static string CampaignFolder { get => myDic["CampaignFolder"]; }

        public static string DefaultAvatar { get => myDic["DefaultAvatar"]; }
        public static string ImageDomain
        {
            get
            {
                return myDic["ImageDomain"];
            }
        }
        public static bool MongoIsReplicaSet
        {
            get
            {
                try
                {
                    // bool.Parse accepts only true or false, ignoring case and surrounding
                    // whitespace. Anything else, such as "yes" or "1", yields false.
                    return bool.Parse(myDic["MongoIsReplicaSet"]);
                }
                catch
                {
                    return false;
                }
            }
        }

        public static string MongoReplicaSetName
        {
            get
            {
                try
                {
                    // Returns null rather than throwing when the key is absent, so callers must
                    // handle a missing name.
                    return myDic["MongoReplicaSetName"];
                }
                catch
                {
                    return null;
                }
            }
        }
        public static string MongoDBConnection { get => myDic["MongoDBConnection"]; }
        public static string MongoAdminDBConnection { get => myDic["MongoAdminDBConnection"]; }
        public static string MongoDBName { get => myDic["MongoDBName"]; }
        public static string RouterAdminLogName { get => myDic["RouterAdminLogName"]; }
        public static string ApiLogName { get => myDic["ApiLogName"]; }
        public static string AdminLogName { get => myDic["AdminLogName"]; }
        public static string DMSLogName { get => myDic["DMSLogName"]; }
        public static string MobileLogName { get => myDic["MobileLogName"]; }
        public static string AppleIcon { get => myDic["AppleIcon"]; }
        public static string AndroidIcon { get => myDic["AndroidIcon"]; }
        public static string WindowIcon { get => myDic["WindowIcon"]; }
        public static string instagram_clientid { get => myDic["instagram_clientid"]; }
        public static string instagram_clientsecret { get => myDic["instagram_clientsecret"]; }
        public static string zalo_appid { get => myDic["zalo_appid"]; }
        /// <summary>
        /// The property name and the file key differ: the file must spell the key zalo_appsecret.
        /// </summary>
        public static string zalo_appscret { get => myDic["zalo_appsecret"]; }
        public static string google_clientId { get => myDic["google_clientId"]; }
        public static string google_client_secret { get => myDic["google_client_secret"]; }
        public static string twitter_consumerkey { get => myDic["twitter_consumerkey"]; }
        public static string twitter_consumersecret { get => myDic["twitter_consumersecret"]; }
        public static string accountkit_version
        {
            get
            {
                try
                {
                    // Falls back to "v1.1" when unset.
                    return myDic["accountkit_version"];
                }
                catch
                {
                    return "v1.1";
                }
            }
        }
        public static string accountkit_secret { get => myDic["accountkit_secret"]; }
        public static string facebook_appId { get => myDic["facebook_appId"]; }
        public static string facebook_appSecret { get => myDic["facebook_appSecret"]; }
        public static string google_callback_uri { get => myDic["google_callback_uri"]; }
        public static string click_redirect { get => myDic["click_redirect"]; }
        public static string PortalDomain { get => myDic["PortalDomain"]; }
        public static string SaleDomain { get => myDic["SaleDomain"]; }

        public static string ShopDomain { get => myDic["ShopDomain"]; }

    }
}
