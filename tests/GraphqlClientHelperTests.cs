/*
 * Tests GraphqlClientHelper against a static Loopback server that echoes parts of each GraphQL
 * request. The reply carries the id variable, a name built from it, the first word of the query
 * text and the Authorization header. Typed and untyped queries and mutations are checked for
 * reading the data member. A request without variables gets a reply with null data and an error,
 * which the helper is expected to return as null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sytevo.CommonLib.Http;
using Xunit;

public class GraphqlClientHelperTests
{
    public class User { public int id; public string name, op, auth; }

    /// <summary>
    /// The server is static, so one listener serves every test in the class.
    /// </summary>
    static readonly Loopback server = new((r, _) =>
    {
        var request = JObject.Parse(r.Body);
        // When variables are null or absent the reply mimics a GraphQL error: null data plus an
        // errors array.
        if (request["variables"] is not JObject variables)
            return "{\"data\":null,\"errors\":[{\"message\":\"variables missing\"}]}";
        var id = (int)variables["id"];
        // op is the first space-separated word of the query, "query" or "mutation", so tests can
        // see which call built the request.
        return JsonConvert.SerializeObject(new { data = new { id, name = "user" + id, op = ((string)request["query"]).Split(' ')[0], auth = r.Headers["Authorization"] } });
    });

    [Theory]
    [InlineData("Bearer t1")]
    [InlineData("")]
    public async Task TypedCallsReadTheDataAndCarryTheAuthorization(string auth)
    {
        var graphql = new GraphqlClientHelper(server.Url + "graphql", auth);
        var query = await graphql.sendQuery<User>("query ($id: Int) { user(id: $id) { id name } }", new { id = 7 });
        var mutation = await graphql.sendMutation<User>("mutation ($id: Int) { rename(id: $id) }", new { id = 8 });

        // An empty auth string is expected to send no Authorization header, so the echoed auth is
        // null.
        Assert.Equal((7, "user7", "query", auth == "" ? null : auth), (query.id, query.name, query.op, query.auth));
        Assert.Equal((8, "mutation"), (mutation.id, mutation.op));
    }

    [Fact]
    public async Task UntypedCallsGiveTheDataAndNullWhenThereIsNone()
    {
        var graphql = new GraphqlClientHelper(server.Url + "graphql");
        var query = (JObject)await graphql.sendQuery("query { me }", new { id = 3 });
        var mutation = (JObject)await graphql.sendMutation("mutation { drop }", new { id = 4 });

        Assert.Equal(("user3", "query"), ((string)query["name"], (string)query["op"]));
        Assert.Equal(("user4", "mutation"), ((string)mutation["name"], (string)mutation["op"]));
        Assert.Null(await graphql.sendQuery("query { me }", null));
        Assert.Null(await graphql.sendMutation<User>("mutation { drop }", null));
    }
}
