/*
 * Accepts a value whose ToString parses as a double within [min, max] inclusive. A null or
 * unparsable value throws inside the try and returns false.
 */
using System;

namespace Sytevo.CommonLib.Validations
{
    public class NumberValidateAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {
        public double minValue = 0;
        public double maxvalue;
        public NumberValidateAttribute(double min , double max)
        {
            this.minValue = min;
            this.maxvalue = max;
        }
        public override bool IsValid(object value)
        {
            try
            {
                // double.Parse uses the current culture, so the decimal separator depends on it.
                var val = double.Parse(value.ToString());

                return val >= this.minValue && val <= maxvalue;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
    
}
