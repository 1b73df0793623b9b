/*
 * Registers the shared services: the sample service, the HTTP client factory, the Solnenia API
 * client as transient, and controllers with case-insensitive JSON property matching, then reports
 * this on the console.
 */
using Ecommerce.Api.Interfaces;
using Ecommerce.Api.Services;

namespace Ecommerce.Api
{
    public class SolneniaStartup
    {

        public void ConfigureSolneniaServices(IServiceCollection services)
        {
            services.AddTransient<SampleService>();
            services.AddHttpClient();
            services.AddTransient<ISolneniaApiService, SolneniaApiService>();
            services.AddControllers().AddJsonOptions(options =>
            {
                options.JsonSerializerOptions.PropertyNameCaseInsensitive = true;
            });

            Console.WriteLine("Successfully invoked implementation service configuration");
        }
    }
}
