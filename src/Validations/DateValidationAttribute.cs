/*
 * Accepts a DateTime inside an inclusive range. The bounds are either fixed dates parsed from
 * strings or day offsets from today, and the offsets are recomputed on every check.
 */
using System;

namespace Sytevo.CommonLib.Validations
{
    public class DateValidationAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        int min = 0;
        int max = 0;
        DateTime maxDate;
        DateTime minDate;
        bool relative = false;


        /// <summary>
        /// With no bounds, any date is accepted.
        /// </summary>
        public DateValidationAttribute()
        {
            maxDate = DateTime.MaxValue;
        }

        /// <summary>
        /// A bound whose string fails ToDateTime is left at default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        public DateValidationAttribute(string max , string min)
        {
            
            try
            {
                maxDate = max.ToDateTime();
            }
            catch { } 
            try
            {
                minDate = min.ToDateTime();
            }
            catch { } 
        }


        /// <summary>
        /// Here the max offset comes before the min offset. Because Today is midnight, (0, -1)
        /// accepts yesterday at any time but today only at exactly 00:00.
        /// </summary>
        public DateValidationAttribute(int max, int min)
        {
            this.relative = true;
            this.min = min;
            this.max = max; 
        }
        public override bool IsValid(object value)
        {
            try
            {
                if(this.relative)
                {
                    maxDate = DateTime.Today.AddDays(max);
                    minDate = DateTime.Today.AddDays(min);
                }  
                // A null or non-DateTime value makes this cast throw, and the catch turns that
                // into false.
                var v = (DateTime)value;
                return v >= this.minDate && v <= maxDate;
            }
            catch
            {
            }
            return false;
        }
    }
}
