/*
 * Checks the Sytevo.CommonLib extension helpers: nested dictionaries built from dotted paths, a
 * string description of a type's shape, ObjectId parsing, culture-independent number text,
 * MethodInfo-to-delegate binding and List detection. Calc supplies one instance and one static
 * method for each of a value-returning and a void delegate.
 */
using System.Globalization;
using MongoDB.Bson;
using Sytevo.CommonLib;
using Sytevo.CommonLib.Extentions;
using Xunit;

public class ObjectTypeTests
{
    public enum Tint { Red, Green }
    public class Inner { public DateTime At { get; set; } public string[] Notes { get; set; } public Inner Next { get; set; } }
    public class Shape { public string Name { get; set; } public List<int> Sizes { get; set; } public Tint Tint { get; set; } public Dictionary<string, int> Tags { get; set; } public Inner Inner { get; set; } }

    public class Calc
    {
        public int Total = 10;
        public int Add(int x) => Total + x;
        public void Bump(int x) => Total += x;
        public static string Twice(string s) => s + s;
        public static void Log(List<string> log, string s) => log.Add(s);
    }

    [Fact]
    public void ObjectAndTypeHelpers()
    {
        // Each dotted key creates the nested dictionaries it needs. "x.y" after "x" holds 3 leaves
        // x as it is, as the JSON shows.
        var dict = new Dictionary<string, object>().GetDictionaryObject("a.b.c", 1).GetDictionaryObject("a.b.d", 2).GetDictionaryObject("x", 3).GetDictionaryObject("x.y", 4);
        Assert.Equal("{\"a\":{\"b\":{\"c\":1,\"d\":2}},\"x\":3}", Newtonsoft.Json.JsonConvert.SerializeObject(dict));
        // Setting a leaf that already exists, such as a.b.c, throws ArgumentException instead of
        // overwriting it.
        Assert.Throws<ArgumentException>(() => dict.GetDictionaryObject("a.b.c", 5));

        // Scalars are shown by type name, lists in [], enums by their member names, dictionaries
        // in <> and classes in {}. The self-referencing Next is given only by name, not expanded
        // again.
        Assert.Equal("{Name:String,Sizes:[Int32],Tint:[Red,Green],Tags:<String,Int32>,Inner:{At:DateTime,Notes:[String],Next:Inner}}", typeof(Shape).GetTypeDescription());
        Assert.Equal(Id, Id.ToObjectId().ToString());
        Assert.False(((object)null).IsList());
    }

    const string Id = "662975aa8e8d46e9b4e69111";

    [Theory]
    [InlineData("bad")]
    [InlineData("662975aa-8e8d-46e9-b4e6-9111ef8e3967")]
    [InlineData(null)]
    public void BadObjectIdGivesEmpty(string id)
    {
        // A short string, a GUID and null all give ObjectId.Empty instead of throwing.
        Assert.Equal(ObjectId.Empty, id.ToObjectId());
    }

    [Fact]
    public void ToDotStringUsesDotWhateverTheCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        // InvariantCulture is read-only, so a clone is changed instead. The finally block restores
        // the thread's culture for later tests.
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        try { Assert.Equal("10.01", 10.01.ToDotString()); }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void CreateDelegateExtBindsStaticAndInstanceMethods()
    {
        var calc = new Calc();
        // Instance methods are bound to calc, static ones ignore the target, and Log is bound with
        // null.
        var add = (Func<int, int>)typeof(Calc).GetMethod("Add").CreateDelegateExt(calc);
        var bump = (Action<int>)typeof(Calc).GetMethod("Bump").CreateDelegateExt(calc);
        var twice = (Func<string, string>)typeof(Calc).GetMethod("Twice").CreateDelegateExt(calc);
        var log = (Action<List<string>, string>)typeof(Calc).GetMethod("Log").CreateDelegateExt(null);

        bump(5);
        // bump(5) raises calc.Total from 10 to 15, and add(2) then gives 17, so both delegates act
        // on the same object.
        Assert.Equal(17, add(2));
        Assert.Equal("abab", twice("ab"));
        var lines = new List<string>();
        log(lines, "x");
        Assert.Equal(new[] { "x" }, lines);
    }

    [Theory]
    [InlineData(typeof(List<int>), true)]
    [InlineData(typeof(int[]), false)]
    [InlineData(typeof(Dictionary<string, int>), false)]
    public void OnlyListIsList(Type type, bool expected)
    {
        Assert.Equal(expected, type.IsList());
        // An array needs a length argument, here 0. The instance overload must agree with the Type
        // overload.
        Assert.Equal(expected, Activator.CreateInstance(type, type.IsArray ? new object[] { 0 } : null).IsList());
    }
}
