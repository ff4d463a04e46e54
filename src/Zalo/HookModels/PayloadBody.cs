/*
 * A single payload shape with every field an incoming attachment may carry. Fields the sender
 * omits stay null.
 */
using Sytevo.CommonLib.Zalo.HookModels.Payloads;
using System;

namespace Sytevo.CommonLib.Zalo.HookModels
{
    public class PayloadBody
    {
        public string url { get; set; }
        public String id { get; set; }

        public CoordinateObject coordinates { get; set; }
    }
}
