/*
 * Plain holder of a Zalo user's profile, with birthday and gender kept as strings.
 */
namespace Sytevo.CommonLib.Zalo
{
    public class ZaloUserInfo
    {
        public string id { get; set; }
        public string name { get; set; }
        public string birthday { get; set; }
        public string gender { get; set; }
        public string picture { get; set; }
    }
}
