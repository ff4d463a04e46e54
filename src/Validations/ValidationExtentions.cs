/*
 * Runs every DataAnnotations attribute on every property, because validateAllProperties is true,
 * and throws ValidationException on the first failure.
 */
using System.ComponentModel.DataAnnotations;

namespace Sytevo.CommonLib.Validations
{
    public static class ValidationExtentions
    {
        public static void Validate(this object obj)
        {
            ValidationContext context = new ValidationContext(obj);

            Validator.ValidateObject(obj, context, true);
        }
    }
}
