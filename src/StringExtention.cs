using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public static class StringExtention
{
    /// <summary>
    /// True for null or for a value whose text is empty, such as "" or an empty JSON value.
    /// </summary>
    public static bool IsNullOrEmpty(this object value)
    {
        return value == null || value.ToString() == "";
    }
    public static string ToLowerCase(this string value)
    {
        return value?.ToLower();
    }
    public static string RemoveHtmlTag(this string value)
    {
        return value == null ? null : Regex.Replace(value, "<[^>]*>", "");
    }
    public static bool IsNumber(this string value)
    {
        return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out _);
    }
    /// <summary>
    /// Lower-case a-z, 0-9 and "_": Vietnamese marks removed, "đ" to "d", any other run of characters to "_".
    /// </summary>
    public static string ToValidKeyName(this string value)
    {
        var text = value.ToLower().Replace("đ", "d").Normalize(NormalizationForm.FormD);
        text = new string(text.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
        return Regex.Replace(text, "[^a-z0-9_]+", "_");
    }
    /// <summary>
    /// The carrier of a Vietnamese mobile number (0 or 84 first), else "".
    /// </summary>
    public static string GetTelco(this string phone)
    {
        var digits = Regex.Replace(phone ?? "", "[^0-9]", "");
        if (digits.StartsWith("84")) digits = "0" + digits.Substring(2);
        if (digits.Length < 3) return "";
        switch (digits.Substring(0, 3))
        {
            case "086": case "096": case "097": case "098": case "032": case "033": case "034": case "035": case "036": case "037": case "038": case "039":
                return "VIETTEL";
            case "088": case "091": case "094": case "081": case "082": case "083": case "084": case "085":
                return "VINAPHONE";
            case "089": case "090": case "093": case "070": case "076": case "077": case "078": case "079":
                return "MOBIFONE";
            case "092": case "052": case "056": case "058":
                return "VIETNAMMOBILE";
            case "099": case "059":
                return "GMOBILE";
        }
        return "";
    }
    /// <summary>
    /// Reads "dd/MM/yyyy" first, then any form the current culture knows; else the default.
    /// </summary>
    public static DateTime ToDateTime(this string value, DateTime defaultValue = default)
    {
        if (DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out var date)
            || DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            return date;
        return defaultValue;
    }
}
