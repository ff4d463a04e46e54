/*
 * Wraps one GraphQL HTTP endpoint. The constructor fixes the URL, the Newtonsoft JSON serializer
 * and an optional Authorization header once. Each send method packs the query text and variables
 * into a GraphQLRequest, awaits the library call and returns only the response's Data. The generic
 * overloads deserialize Data into T, and the untyped ones return it as a plain object that the
 * caller must convert.
 */
using GraphQL;
using GraphQL.Client.Http;
using GraphQL.Client.Serializer.Newtonsoft;
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Sytevo.CommonLib.Http
{
    public class GraphqlClientHelper : IGraphqlClientService
    {
        
        /// <summary>
        /// Created once per helper and reused by every send method, so all requests share its
        /// default headers.
        /// </summary>
        GraphQLHttpClient graphQLClient;
        public GraphqlClientHelper(string url, string authorization = "")
        {
            graphQLClient = new GraphQLHttpClient(url, new NewtonsoftJsonSerializer());
            if (!authorization.IsNullOrEmpty())
            {
                // The value is added exactly as given, so a caller must include any scheme prefix
                // such as "Bearer " itself.
                graphQLClient.HttpClient.DefaultRequestHeaders.Add("Authorization", authorization);
            }
        }

        public async Task<T> sendMutation<T>(string query, object variables)
        {
            var gqlRequest = new GraphQLRequest
            {
                Query = query,
                Variables = variables // anonymous type 
            };

            var graphQLResponse = await graphQLClient.SendMutationAsync<T>(gqlRequest);
            return graphQLResponse.Data;

        }
        public async Task<object> sendQuery(string query, object variables)
        {
            var gqlRequest = new GraphQLRequest
            {
                Query = query,
                Variables = variables // anonymous type 
            };

            var graphQLResponse = await graphQLClient.SendQueryAsync<object>(gqlRequest);
            return graphQLResponse.Data;

        }

        public async Task<object> sendMutation(string query, object variables)
        {
            var gqlRequest = new GraphQLRequest
            {
                Query = query,
                Variables = variables // anonymous type 
            };

            var graphQLResponse = await graphQLClient.SendMutationAsync<object>(gqlRequest);
            return graphQLResponse.Data;

        }
        public async Task<T> sendQuery<T>(string query, object variables)
        {
            var gqlRequest = new GraphQLRequest
            {
                Query = query,
                Variables = variables // anonymous type 
            };

            var graphQLResponse = await graphQLClient.SendQueryAsync<T>(gqlRequest);
            return graphQLResponse.Data;

        }
    }
    
}
