/*
 * Exercises the Sytevo validation attributes through a Form whose defaults pass, several sitting
 * exactly on a bound, so an untouched form validates without throwing. Each bad case changes one
 * property and expects a ValidationException that names only that member.
 */
using System.ComponentModel.DataAnnotations;
using Sytevo.CommonLib.Validations;
using Xunit;

public class ValidationTests
{
    public class Form
    {
        [NumberValidate(1, 10)] public object Qty { get; set; } = "10";
        /// <summary>
        /// Day offsets from today: the cases show 30 and -7 are allowed while 31 and -8 fail, and
        /// the default sits on the lower edge.
        /// </summary>
        [DateValidation(30, -7)] public DateTime When { get; set; } = DateTime.Today.AddDays(-7);
        /// <summary>
        /// Bounds are given as dd/MM/yyyy strings, and the default is the upper edge itself.
        /// </summary>
        [DateValidation("31/12/2030", "01/01/2020")] public DateTime Fixed { get; set; } = new DateTime(2030, 12, 31);
        [DateValidation] public DateTime Any { get; set; } = DateTime.Today;
        [ObjectNonNullValidation] public object Owner { get; set; } = "";
        [SlugValidation] public object Key { get; set; } = "ten_truong_2";
        [SelectItem("a", "A"), SelectItem("b", "B")] public string Choice { get; set; } = "z";
    }

    [Fact]
    public void ValidFormPasses()
    {
        new Form().Validate();
    }

    [Theory]
    [InlineData("Qty", 11)]
    [InlineData("Qty", "abc")]
    [InlineData("Qty", null)]
    [InlineData("When", 31)]
    [InlineData("When", -8)]
    [InlineData("Fixed", 3650)]
    [InlineData("Fixed", -3650)]
    [InlineData("Owner", null)]
    [InlineData("Key", "123")]
    [InlineData("Key", "tên trường")]
    [InlineData("Key", "has space")]
    [InlineData("Key", "Upper")]
    [InlineData("Key", "")]
    [InlineData("Key", 5)]
    public void BadFieldThrows(string field, object value)
    {
        var form = new Form();
        var property = typeof(Form).GetProperty(field);
        if (property.PropertyType == typeof(DateTime))
            value = (field == "Fixed" ? new DateTime(2025, 6, 1) : DateTime.Today).AddDays((int)value);
        property.SetValue(form, value);
        var error = Assert.Throws<ValidationException>(() => form.Validate());
        // Assert.Single fails unless exactly one member name is reported.
        Assert.Equal(field, Assert.Single(error.ValidationResult.MemberNames));
    }
}
