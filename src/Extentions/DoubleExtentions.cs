/*
 * Formats a double with the current culture, then swaps any comma for a dot, so 10,01 becomes
 * 10.01.
 */
using System;

namespace Sytevo.CommonLib.Extentions
{
    public static class DoubleExtentions
    {
        /// <summary>
        /// Convert 10,01 thành 10.01
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToDotString(this double value)
        {
            return value.ToString().Replace(",", ".");
        }
    }
}
