/*
 * Produces a new GUID string in its default hyphenated form on each call.
 */
namespace Ecommerce.Api.Services
{
    public class SampleService
    {

        public static string GetRandomString() => Guid.NewGuid().ToString();
    }
}
