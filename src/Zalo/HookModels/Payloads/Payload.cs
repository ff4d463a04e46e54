/*
 * Typed payload shapes: coordinates, a url, and a sticker that adds an id to the url. Latitude and
 * longitude are kept as strings, not numbers.
 */
using System;

namespace Sytevo.CommonLib.Zalo.HookModels.Payloads
{
    public class CoordinateObject
    {
        public String latitude { get; set;}
        public string longitude { get; set;}
    }

    public class CoordinatePayload
    {
        public CoordinateObject coordinates { get; set; }

    }

    public class UrlPayload
    {
        public string url { get; set; }
    }
    public class StickerPayload : UrlPayload
    {
        public string id { get; set; }
    }

  
}
