/*
 * Async GraphQL client contract with an untyped query, a typed query and a typed mutation, each
 * taking query text and a variables object.
 */
using GraphQL.Client.Http;
using System.Threading.Tasks;
using System.ComponentModel;

namespace Sytevo.CommonLib.Http
{
    [Description("Thằng này để hỗ trợ cấu hình trong project api")]
    public interface IGraphqlClientService
    {
        Task<object> sendQuery(string query, object variable);
        Task<T> sendQuery<T>(string query, object variable);
        Task<T> sendMutation<T>(string query, object variable);
    }
}
