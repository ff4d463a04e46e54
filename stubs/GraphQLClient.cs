// Stands in for GraphQL.Client (GraphQLHttpClient) and GraphQL.Client.Serializer.Newtonsoft:
// POSTs {"query","variables"} as JSON and reads the reply's "data".
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using GraphQL.Client.Serializer.Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GraphQL
{
    public class GraphQLRequest
    {
        public string Query { get; set; }
        public object Variables { get; set; }
    }

    /// <summary>
    /// This stub has no Errors or Extensions, unlike the library's response, so errors in a reply
    /// are dropped and only Data is read.
    /// </summary>
    public class GraphQLResponse<T>
    {
        public T Data { get; set; }
    }
}

namespace GraphQL.Client.Serializer.Newtonsoft
{
    public class NewtonsoftJsonSerializer
    {
        public string SerializeRequest(GraphQLRequest request)
        {
            return JsonConvert.SerializeObject(new { query = request.Query, variables = request.Variables });
        }

        public GraphQLResponse<T> DeserializeResponse<T>(string json)
        {
            JToken data = JObject.Parse(json)["data"];
            GraphQLResponse<T> response = new GraphQLResponse<T>();
            if (data != null && data.Type != JTokenType.Null) response.Data = data.ToObject<T>();
            return response;
        }
    }
}

namespace GraphQL.Client.Http
{
    public class GraphQLHttpClient
    {
        private readonly string url;
        private readonly NewtonsoftJsonSerializer serializer;

        public GraphQLHttpClient(string url, NewtonsoftJsonSerializer serializer)
        {
            this.url = url;
            this.serializer = serializer;
        }

        public HttpClient HttpClient { get; } = new HttpClient();

        public Task<GraphQLResponse<T>> SendQueryAsync<T>(GraphQLRequest request)
        {
            return SendAsync<T>(request);
        }

        public Task<GraphQLResponse<T>> SendMutationAsync<T>(GraphQLRequest request)
        {
            return SendAsync<T>(request);
        }

        private async Task<GraphQLResponse<T>> SendAsync<T>(GraphQLRequest request)
        {
            StringContent content = new StringContent(serializer.SerializeRequest(request), Encoding.UTF8, "application/json");
            using (HttpResponseMessage reply = await HttpClient.PostAsync(url, content))
            {
                reply.EnsureSuccessStatusCode();
                return serializer.DeserializeResponse<T>(await reply.Content.ReadAsStringAsync());
            }
        }
    }
}
