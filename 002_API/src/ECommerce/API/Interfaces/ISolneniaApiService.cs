/*
 * Contract for POSTing a payload to a URL and getting a typed result back.
 */
using System.Threading.Tasks;

namespace Ecommerce.Api.Interfaces
{
    public interface ISolneniaApiService
    {
        Task<T> Post<T>(string url, object payload);
    }
}
