/*
 * Checks how Expando-based objects are flattened into plain dictionaries. Sample builds a Survey
 * that mixes declared properties with dynamic keys, a nested Expando and a mixed list, and each
 * test converts it and asserts on the result. ConvertToExpandoObject is expected to turn declared
 * ObjectId properties, and valid 24-hex values under keys ending in "Id", into ObjectId unless
 * passed false. It is also expected to drop empty and null members and to recurse into nested
 * expandos and lists. Convert<T> and ConvertExpandoToDictionary cover copying into a typed class
 * and reading only the dynamic keys.
 */
using System.Dynamic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Extentions;
using Westwind.Utilities;
using Xunit;

public class ExpandoTests
{
    const string Id = "662975aa8e8d46e9b4e69111";
    /// <summary>
    /// Guid sits under a key ending in "Id" but is not a 24-hex ObjectId string, so it is expected
    /// to stay a string.
    /// </summary>
    const string Guid = "662975aa-8e8d-46e9-b4e6-9111ef8e3967";

    public class Survey : Expando
    {
        [BsonRepresentation(BsonType.ObjectId)] public string CompanyId { get; set; }
        [BsonRepresentation(BsonType.ObjectId)] public List<string> TagIds { get; set; }
        public string Title { get; set; }
    }
    public class Item { public string Name { get; set; } public int Count { get; set; } }

    static Survey Sample()
    {
        var child = new Expando();
        child["sectionId"] = Id;
        var survey = new Survey { CompanyId = Id, Title = "t" };
        survey["ownerId"] = Id;
        // "ownerid" differs from "ownerId" only in case. The test expects it to stay a string, so
        // the "Id" suffix match is case-sensitive.
        survey["ownerid"] = Id;
        survey["guidId"] = Guid;
        // An empty string is expected to be left out of the converted result entirely.
        survey["note"] = "";
        survey["child"] = child;
        // Each element kind has its own expectation: the nested Expando has its ids converted, the
        // int is kept, the Item becomes a dictionary and null stays null.
        survey["items"] = new List<object> { child, 1, new Item { Name = "x" }, null };
        return survey;
    }

    [Fact]
    public void ConvertToExpandoObjectMakesIdsObjectIds()
    {
        var result = (IDictionary<string, object>)Sample().ConvertToExpandoObject();

        Assert.Equal(ObjectId.Parse(Id), result["CompanyId"]);
        Assert.Equal("t", result["Title"]);
        Assert.Equal(ObjectId.Parse(Id), result["ownerId"]);
        Assert.Equal(Id, result["ownerid"]);
        Assert.Equal(Guid, result["guidId"]);
        Assert.False(result.ContainsKey("note"));
        // TagIds is never set in Sample, so a null declared property is expected to be absent.
        Assert.False(result.ContainsKey("TagIds"));
        Assert.Equal(ObjectId.Parse(Id), ((IDictionary<string, object>)result["child"])["sectionId"]);
        var items = Assert.IsType<List<object>>(result["items"]);
        Assert.Equal(ObjectId.Parse(Id), ((IDictionary<string, object>)items[0])["sectionId"]);
        Assert.Equal(1, items[1]);
        Assert.Equal("x", ((IDictionary<string, object>)items[2])["Name"]);
        Assert.Null(items[3]);
    }

    [Fact]
    public void KeepObjectIdFalseKeepsStrings()
    {
        var result = (IDictionary<string, object>)Sample().ConvertToExpandoObject(false);
        Assert.Equal(Id, result["CompanyId"]);
        Assert.Equal(Id, result["ownerId"]);
        Assert.Equal(Id, ((IDictionary<string, object>)result["child"])["sectionId"]);
    }

    [Fact]
    public void DeclaredIdsMustBeValid()
    {
        var tagged = new Survey { TagIds = new List<string> { Id, "bad" } };
        var tags = ((IDictionary<string, object>)tagged.ConvertToExpandoObject())["TagIds"];
        // In a declared ObjectId list an invalid entry such as "bad" becomes ObjectId.Empty. A
        // single declared ObjectId property holding a GUID throws FormatException instead.
        Assert.Equal(new object[] { ObjectId.Parse(Id), ObjectId.Empty }, Assert.IsType<List<object>>(tags));
        Assert.Throws<FormatException>(() => new Survey { CompanyId = Guid }.ConvertToExpandoObject());
    }

    [Fact]
    public void ConvertCopiesMatchingProperties()
    {
        var expando = new Expando();
        expando["Name"] = new JValue("pen");
        expando["Count"] = "many";
        expando["Other"] = 1;
        var item = expando.Convert<Item>();
        Assert.Equal("pen", item.Name);
        // "many" cannot be converted to int, so Count keeps its default of 0. "Other" has no
        // matching property and is ignored.
        Assert.Equal(0, item.Count);

        var survey = Sample();
        var dict = survey.ConvertExpandoToDictionary();
        // Only the dynamic keys come back, in insertion order, without the declared CompanyId or
        // Title. The nested child is the same instance, not a copy.
        Assert.Equal(new[] { "ownerId", "ownerid", "guidId", "note", "child", "items" }, dict.Keys);
        Assert.Same(survey["child"], dict["child"]);
    }
}
