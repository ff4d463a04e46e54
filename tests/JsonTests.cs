/*
 * Covers the JSON helpers. SetDeep writes a value at a dotted path in a JObject, creating missing
 * objects along the way. The typed getters read a key and fall back to a default when it is
 * missing, null or the wrong kind. Doc carries one member per converter: an enum list stored as a
 * JSON string, a case-insensitive enum, an object member typed as Point, and a JsonClassConverter
 * subclass that writes Point as "x,y". The tests round-trip Doc and check the fallbacks, and the
 * last test checks how ChatMessageDetail formats its time.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Converter;
using Sytevo.CommonLib.Notification;
using Xunit;

public class JsonTests
{
    public enum Color { Red, Green, Blue }

    public class Point { public int X { get; set; } public int Y { get; set; } }

    /// <summary>
    /// Only ReadValue and WriteValue are implemented. The null test expects the base class to
    /// handle null before calling them.
    /// </summary>
    public class PointConverter : JsonClassConverter<Point>
    {
        protected override Point ReadValue(JsonReader reader, Type objectType, JsonSerializer serializer)
        {
            // The token is the "x,y" string, for example "3,4", which gives X 3 and Y 4.
            var parts = ((string)reader.Value).Split(',');
            return new Point { X = int.Parse(parts[0]), Y = int.Parse(parts[1]) };
        }
        protected override void WriteValue(JsonWriter writer, Point value, JsonSerializer serializer) => writer.WriteValue($"{value.X},{value.Y}");
    }

    public class Doc
    {
        [JsonConverter(typeof(ListStringEnumConverter<Color>))] public List<Color> Colors { get; set; }
        [JsonConverter(typeof(StringEnumIgnoreCaseConverter<Color>))] public Color Main { get; set; }
        [JsonConverter(typeof(ObjectConverter<Point>))] public object Where { get; set; }
        [JsonConverter(typeof(PointConverter))] public Point At { get; set; }
    }

    [Fact]
    public void SetDeepWritesNestedPathsAndGettersReadTypedValues()
    {
        var json = JObject.Parse("{'a':{'b':1,'c':2},'s':'x','n':5,'f':1.5,'t':true}");
        // Only a.b is overwritten and its sibling c is kept. "x.y.z" creates both x and y.
        json.SetDeep("a.b", 10);
        json.SetDeep("x.y.z", "new");
        json.SetDeep("top", 3);

        Assert.Equal(10, (int)json["a"]["b"]);
        Assert.Equal(2, (int)json["a"]["c"]);
        Assert.Equal("new", (string)json["x"]["y"]["z"]);
        Assert.Equal(3, json.GetInt("top"));
        Assert.Equal("x", json.GetString("s"));
        Assert.Equal(5L, json.GetLong("n"));
        Assert.Equal(1.5f, json.GetFloat("f"));
        Assert.Equal(1.5, json.GetDouble("f"));
        Assert.True(json.GetBoolean("t"));
        Assert.True(json.HasKey("x"));
    }

    [Fact]
    public void SetDeepThatFailsLeavesTargetAsItWas()
    {
        var array = new JArray();
        // A JArray target is expected to be left empty, while an empty JObject gets the nested
        // path created.
        array.SetDeep("a", 1);
        Assert.Empty(array);
        var empty = new JObject();
        empty.SetDeep("a.b", 1);
        Assert.Equal(1, (int)empty["a"]["b"]);
    }

    [Theory]
    [InlineData("missing")]
    [InlineData("obj")]
    [InlineData("word")]
    [InlineData("nul")]
    public void GettersFallBackToDefaults(string key)
    {
        var json = JObject.Parse("{'obj':{'k':1},'word':'abc','nul':null}");
        // Only "word" is a string. An object, a missing key and a null value all give the default,
        // and "abc" fails every numeric getter, giving 7.
        Assert.Equal(key == "word" ? "abc" : "d", json.GetString(key, "d"));
        Assert.Equal(7L, json.GetLong(key, 7));
        Assert.Equal(7f, json.GetFloat(key, 7));
        Assert.Equal(7.0, json.GetDouble(key, 7));
        Assert.Equal(7, json.GetInt(key, 7));
        Assert.True(json.GetBoolean(key, true));
        // Without a default the getters return 0 and false.
        Assert.Equal(0, json.GetInt(key));
        Assert.False(json.GetBoolean(key));
    }

    [Fact]
    public void ConvertersOnMembersRoundTrip()
    {
        var doc = new Doc { Colors = new List<Color> { Color.Green, Color.Blue }, Main = Color.Blue, Where = new Point { X = 1, Y = 2 }, At = new Point { X = 3, Y = 4 } };
        var text = JsonConvert.SerializeObject(doc);
        var json = JObject.Parse(text);
        // Colors is written as one string holding a JSON array, not as a JSON array.
        Assert.Equal("[\"Green\",\"Blue\"]", (string)json["Colors"]);
        Assert.Equal("Blue", (string)json["Main"]);
        Assert.Equal("3,4", (string)json["At"]);

        var back = JsonConvert.DeserializeObject<Doc>(text);
        Assert.Equal(doc.Colors, back.Colors);
        Assert.Equal(Color.Blue, back.Main);
        // Where is declared as object, but ObjectConverter<Point> is expected to read it back as a
        // Point.
        Assert.Equal(2, Assert.IsType<Point>(back.Where).Y);
        Assert.Equal(4, back.At.Y);
    }

    /// <summary>
    /// One unknown name such as "Purple", or text that is not JSON, empties the whole list. An
    /// unknown or null Main falls back to Red, the enum's default.
    /// </summary>
    [Theory]
    [InlineData("{'Colors':'[\"red\",\"BLUE\"]','Main':'gREEN'}", "Red,Blue", Color.Green)]
    [InlineData("{'Colors':'[\"Red\",\"Purple\"]','Main':'Purple'}", "", Color.Red)]
    [InlineData("{'Colors':'not json','Main':null}", "", Color.Red)]
    public void EnumConvertersIgnoreCaseAndFallBack(string text, string colors, Color main)
    {
        var doc = JsonConvert.DeserializeObject<Doc>(text);
        Assert.Equal(colors, string.Join(",", doc.Colors));
        Assert.Equal(main, doc.Main);
    }

    [Fact]
    public void ClassConverterPassesNullBothWays()
    {
        Assert.Null(JsonConvert.DeserializeObject<Doc>("{'At':null}").At);
        var writer = new JTokenWriter();
        // The converter is called directly with a null value and must write a JSON null token.
        new PointConverter().WriteJson(writer, null, JsonSerializer.CreateDefault());
        Assert.Equal(JTokenType.Null, writer.Token.Type);
    }

    [Fact]
    public void ChatMessageTimeDropsMilliseconds()
    {
        // The 123 milliseconds are dropped, and the time is written with a zero three-digit
        // fraction.
        var message = new ChatMessageDetail { Message = "hi", Time = new DateTime(2024, 3, 5, 14, 7, 9, 123) };
        var text = JsonConvert.SerializeObject(message);
        Assert.Contains("\"Time\":\"2024-03-05T14:07:09.000\"", text);
        Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), JsonConvert.DeserializeObject<ChatMessageDetail>(text).Time);
    }
}
