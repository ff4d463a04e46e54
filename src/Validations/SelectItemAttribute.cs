/*
 * Pairs a value with a display label. AllowMultiple lets one target carry several pairs, and both
 * strings are kept private with no accessor here.
 */
using System;
using System.Linq;

namespace Sytevo.CommonLib.Validations
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SelectItemAttribute : Attribute
    {
        private String label;
        private String value;

        public SelectItemAttribute(string value , string label)
        {
            this.label = label;
            this.value = value;
        }
    }
}
