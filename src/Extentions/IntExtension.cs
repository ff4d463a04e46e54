using System;

namespace Sytevo.CommonLib.Extentions
{
    public static class IntExtension
    {
        /// <summary>
        /// In ra quãng thời gian, ex: 02:25:32
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static string SecondToString(this int seconds)
        {
            // TicksPerSecond is a long, so the product is a long and large second counts do not
            // overflow. For example, 8732 seconds is 2 h 25 min 32 s.
            var ticks = seconds * TimeSpan.TicksPerSecond;
            TimeSpan span = new TimeSpan(ticks);
            return span.ToString(@"hh\:mm\:ss");
        }
    }
}
