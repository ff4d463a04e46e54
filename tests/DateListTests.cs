/*
 * Checks the date, number and list extension methods against fixed inputs, most of them traced
 * from Start, Wednesday 10 January 2024. Week helpers follow CurrentCulture's first day of week,
 * so the test that uses them sets the culture and restores it in finally.
 */
using System.Globalization;
using Sytevo.CommonLib.Extentions;
using Xunit;

public class DateListTests
{
    static readonly DateTime Start = new DateTime(2024, 1, 10, 13, 5, 7);

    /// <summary>
    /// A unit is used only when the gap exceeds one of it. So 86400 s shows as 24 hours and 60 s as
    /// 60 seconds, but 3 days 1 hour shows as 3 days.
    /// </summary>
    [Theory]
    [InlineData(3 * 86400 + 3600, "vi-VN", "3 ngày")]
    [InlineData(3 * 86400 + 3600, "en-US", "3 days")]
    [InlineData(86400, null, "24 hour")]
    [InlineData(5400, "vn", "1 giờ")]
    [InlineData(301, "vi", "5 phút")]
    [InlineData(301, "en", "5 min")]
    [InlineData(60, "vi", "60 giây")]
    [InlineData(-30, "en", "-30 sec")]
    public void DistanceShowsLargestWholeUnit(int seconds, string lang, string expected)
    {
        Assert.Equal(expected, Start.GetDistance(Start.AddSeconds(seconds), lang));
    }

    [Fact]
    public void DateHelpersWorkOnDaysAndWeeks()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            Assert.Equal("2 days", DateTime.Now.AddHours(-50).GetDistance("en"));
            Assert.Equal(new DateTime(2024, 1, 10), Start.BeginTimeOfDay());
            Assert.Equal(new DateTime(2024, 1, 10, 23, 59, 59), Start.EndTimeOfDay());
            Assert.Equal(new DateTime(2024, 1, 10), Start.ToDate());
            // CompareDayTo gives the difference in calendar days, ignoring time. For example, 36
            // hours later lands on the next date, and DateTime.MinValue is 738894 days earlier.
            Assert.Equal(1, Start.AddHours(36).CompareDayTo(Start));
            Assert.Equal(-1, Start.AddHours(-36).CompareDayTo(Start));
            Assert.Equal(-738894, default(DateTime).CompareDayTo(Start));
            // Both negative gaps here stay in seconds: 738894 days plus 13:05:07 make 63840488707
            // seconds.
            Assert.Equal("-63840488707 sec", Start.GetDistance(default(DateTime), "en"));
            // The epoch falls at 07:00 on 1 January 1970, so that instant gives 0 and 1.5 seconds
            // later gives 1500.
            Assert.Equal(0L, new DateTime(1970, 1, 1, 7, 0, 0).ToLongTime());
            Assert.Equal(1500L, new DateTime(1970, 1, 1, 7, 0, 1, 500).ToLongTime());
            Assert.True(Start.Between(Start, Start.AddDays(1)));
            Assert.True(Start.Between(Start.AddDays(-1), Start));
            Assert.False(Start.Between(Start.AddSeconds(1), Start.AddDays(1)));
            // With a Sunday-first week, 0 and 1 land on the Saturday ending the target week. -1
            // lands on Sunday 31 December, which starts the week before. The time of day is kept.
            Assert.Equal(new DateTime(2024, 1, 13, 13, 5, 7), Start.AddWeeks(0));
            Assert.Equal(new DateTime(2024, 1, 20, 13, 5, 7), Start.AddWeeks(1));
            Assert.Equal(new DateTime(2023, 12, 31, 13, 5, 7), Start.AddWeeks(-1));
            Assert.Equal(2, Start.GetWeekOfYear());
            Assert.Equal(5, DayOfWeek.Thursday.NumberOfParticularDaysInMonth(2024, 2));
            Assert.Equal(4, DayOfWeek.Friday.NumberOfParticularDaysInMonth(2024, 2));
            var monday = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            monday.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Monday;
            CultureInfo.CurrentCulture = monday;
            Assert.Equal(new DateTime(2024, 1, 14), new DateTime(2024, 1, 14).AddWeeks(0));
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    /// <summary>
    /// Hours wrap at 24: 90000 s (25 hours) prints 01:00:00. int.MaxValue leaves 11647 s after
    /// whole days, which is 03:14:07.
    /// </summary>
    [Theory]
    [InlineData(8732, "02:25:32")]
    [InlineData(125, "00:02:05")]
    [InlineData(90000, "01:00:00")]
    [InlineData(int.MaxValue, "03:14:07")]
    public void SecondsShowAsHoursMinutesAndSeconds(int seconds, string expected)
    {
        Assert.Equal(expected, seconds.SecondToString());
    }

    public class Box : ICloneable { public int V; public object Clone() => new Box { V = V }; }
    public class Item { public string Name { get; set; } public int Count { get; set; } }
    public interface IItem { string Name { get; } int Count { get; } }

    [Fact]
    public void ListHelpersPickPageAndFilter()
    {
        var list = new List<int> { 5, 3, 8, 1, 9, 2, 7 };
        Assert.Equal(8, list.GetAt(2));
        Assert.Equal(-1, list.GetAt(7, -1));
        Assert.Equal(new[] { "5", "3" }, list.ToList(i => i.ToString()).Take(2));
        Assert.Equal(10, list.First(i => i * 2));
        Assert.Equal("a-b", new List<string> { "a", "b" }.Join("-"));
        // Pages count from 1: page 2 of size 3 holds items 4 to 6, and page 3 holds only 7. Page 1
        // covering the whole list returns the list itself, and a page past the end is empty.
        Assert.Equal(new[] { 1, 9, 2 }, list.Pagging(2, 3));
        Assert.Equal(new[] { 7 }, list.Pagging(3, 3));
        Assert.Same(list, list.Pagging(1, 10));
        Assert.Empty(list.Pagging(2, 10));
        Assert.Empty(list.Pagging(4, 3));
        // Filter sorts the list in place, then keeps each element that satisfies the predicate
        // with a neighbour. 5 is dropped because it differs by 2 from both 3 and 7.
        Assert.Equal(new[] { 1, 2, 3, 7, 8, 9 }, list.Filter((a, b) => b - a == 1, (a, b) => a.CompareTo(b)));
        Assert.Equal(new[] { 1, 2, 3, 5, 7, 8, 9 }, list);

        var boxes = new List<Box> { new Box { V = 1 } };
        var clones = boxes.CloneList();
        Assert.NotSame(boxes[0], clones[0]);
        Assert.Equal(1, clones[0].V);
    }

    [Fact]
    public void TryAddConvertsToTheElementType()
    {
        var items = new List<Item>();
        // Matching properties fill a new Item and Extra is ignored. A string element, or a
        // receiver that is not a list, adds nothing.
        items.TryAdd(new { Name = "pen", Count = 2, Extra = 1 });
        items.TryAdd("not an item");
        "not a list".TryAdd(new { Name = "x" });
        Assert.Equal("pen", Assert.Single(items).Name);
        Assert.Equal(2, items[0].Count);

        var faces = new List<IItem>();
        faces.TryAdd(new { Name = "cup", Count = "3" });
        faces.TryAdd(new { Name = "lid" });
        Assert.Equal(new[] { "cup", "lid" }, faces.Select(f => f.Name));
        Assert.Equal(new[] { 3, 0 }, faces.Select(f => f.Count));
    }
}
