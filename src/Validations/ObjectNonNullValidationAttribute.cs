/*
 * Fails only for null. Any non-null object passes, including an empty string.
 */
namespace Sytevo.CommonLib.Validations
{
    public class ObjectNonNullValidationAttribute : System.ComponentModel.DataAnnotations.ValidationAttribute
    {

        public override bool IsValid(object value)
        {
            return value != null;
        }



    }
}
