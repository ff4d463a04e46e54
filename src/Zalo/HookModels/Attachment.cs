/*
 * One attachment of an incoming webhook message. Which fields of the payload are filled depends on
 * type, for example a url or coordinates.
 */
using Sytevo.CommonLib.Zalo.HookModels.Payloads;
using System;
using System.ComponentModel;
using static System.Net.Mime.MediaTypeNames;

namespace Sytevo.CommonLib.Zalo.HookModels
{
    public class Attachment
    {
        public String type { get; set; }
        [Description("Phụ thuộc vào type mà payload có nhiều dạng thể hiện vd: {url:} , coordinates:{latitude:10.0000000,longitude:106.0000000")]
        public PayloadBody payload { get; set; }
    }
}
