/*
 * Exercises GeoLocation.LoadFrom against a fake Google geocoding endpoint. Each test instance
 * creates its own Loopback listener, routes maps.googleapis.com to it in the constructor and
 * closes it in Dispose. Reply answers with the canned results of whichever of the two Places is
 * nearest the requested coordinates, or an empty ZERO_RESULTS reply if none is close. The tests
 * check that address components fill the location fields, that a partial address is neither valid
 * nor empty, and that no results give null.
 */
using System.Globalization;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;
using VeldeRio.Core.Utl;
using Xunit;

public class GeoLocationTests : IDisposable
{
    /// <summary>
    /// The first place has two results: a full street address, then one that adds a neighborhood
    /// component the first lacks.
    /// </summary>
    static readonly (double Lat, double Lng, JArray Results)[] Places =
    {
        (10.7769, 106.7009, new JArray(
            Result("12 Le Loi, Ben Nghe, District 1, Ho Chi Minh City, Vietnam", "street_number=12", "route=Le Loi", "sublocality_level_1=Ben Nghe",
                "administrative_area_level_2=District 1", "administrative_area_level_1=Ho Chi Minh City", "country=Vietnam"),
            Result("Quarter 3, Nguyen Hue, Ben Nghe", "neighborhood=Quarter 3", "route=Nguyen Hue"))),
        (21.0285, 105.8542, new JArray(Result("Hanoi, Vietnam", "administrative_area_level_1=Hanoi", "country=Vietnam"))),
    };

    readonly Loopback maps = new Loopback(Reply);

    public GeoLocationTests() => maps.Route("maps.googleapis.com");
    public void Dispose() => maps.Dispose();

    /// <summary>
    /// Each "type=name" string becomes one component. For example "route=Le Loi" gives long_name
    /// "Le Loi" and types ["route","political"].
    /// </summary>
    static JObject Result(string address, params string[] components) => new JObject
    {
        ["formatted_address"] = address,
        ["address_components"] = new JArray(components.Select(c => new JObject
        {
            ["long_name"] = c.Split('=')[1],
            ["types"] = new JArray(c.Split('=')[0], "political"),
        })),
    };

    static string Reply(Loopback.Request r, HttpListenerResponse response)
    {
        Assert.Equal("/maps/api/geocode/json", r.Url.AbsolutePath);
        // InvariantCulture makes "10.7771" parse the same way while the test switches
        // CurrentCulture to vi-VN, where the decimal separator is a comma.
        var latlng = HttpUtility.ParseQueryString(r.Url.Query)["latlng"].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        // Distance is the sum of absolute degree differences. For example, (10.7771,106.7003)
        // against the first place gives 0.0002+0.0006=0.0008.
        var nearest = Places.MinBy(p => Math.Abs(p.Lat - latlng[0]) + Math.Abs(p.Lng - latlng[1]));
        // A place counts only if the distance is under 0.5, so (-33.86,151.21) matches neither
        // place and gets ZERO_RESULTS.
        var near = latlng.Length == 2 && Math.Abs(nearest.Lat - latlng[0]) + Math.Abs(nearest.Lng - latlng[1]) < 0.5;
        return new JObject { ["results"] = near ? nearest.Results : new JArray(), ["status"] = near ? "OK" : "ZERO_RESULTS" }.ToString();
    }

    [Fact]
    public void LoadFromFillsTheFieldsFromTheNearestAddress()
    {
        var location = GeoLocation.LoadFrom(10.7771, 106.7003);

        Assert.Equal(("12", "Le Loi", "Ben Nghe", "District 1", "Ho Chi Minh City", "Vietnam"),
            (location.StreetNumber, location.Route, location.Ward, location.District, location.City, location.Country));
        // The neighborhood is expected from the second result, since the first result has no
        // neighborhood component.
        Assert.Equal("Quarter 3", location.Neighborhood);
        Assert.Equal("12 Le Loi, Ben Nghe, District 1, Ho Chi Minh City, Vietnam", location.Address);
        Assert.True(location.IsValid());
        Assert.False(location.IsEmpty());
    }

    [Fact]
    public void PartialAddressIsNeitherValidNorEmptyUnderAnyCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        // Under vi-VN the coordinates must still reach the endpoint in a form Reply can parse and
        // match. The finally block restores the culture for other tests.
        CultureInfo.CurrentCulture = new CultureInfo("vi-VN");
        try
        {
            var location = GeoLocation.LoadFrom(21.03, 105.85);

            // A missing route is expected as an empty string rather than null.
            Assert.Equal(("Hanoi", "Vietnam", "", "Hanoi, Vietnam"), (location.City, location.Country, location.Route, location.Address));
            Assert.False(location.IsValid());
            Assert.False(location.IsEmpty());
            Assert.True(new GeoLocation().IsEmpty());
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void NoResultsGiveNull()
    {
        Assert.Null(GeoLocation.LoadFrom(-33.86, 151.21));
        // Even with no results a request was sent, and its latlng must use periods and the
        // coordinates as given.
        Assert.True(maps.Requests.TryDequeue(out var request));
        Assert.Equal("-33.86,151.21", HttpUtility.ParseQueryString(request.Url.Query)["latlng"]);
    }
}
