/*
 * Checks that a string is a key name: not numeric, not empty, and unchanged by ToValidKeyName. A
 * non-string value fails the cast. Every exception becomes false, so the exception messages inside
 * are never surfaced; only the constructor's error message is.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Sytevo.CommonLib.Validations
{
    public class SlugValidation : ValidationAttribute
    {

        public SlugValidation() : base("Định dạng không hợp lệ" )
        {
            
        }

        public SlugValidation(string errorMessage) : base(errorMessage)
        {
        }

        public override bool IsValid(object value)
        {
            try
            {
                string input = (string)value;
                if (input.IsNumber())
                    throw new Exception("Tên trường bắt buộc phải bắt đầu bằng các ký tự từ a-z");
                if (input.IsNullOrEmpty())
                    throw new Exception("Dữ liệu không được bỏ trống");
                // Rejects any input that ToValidKeyName would alter.
                if (input != input.ToValidKeyName())
                    throw new Exception();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
