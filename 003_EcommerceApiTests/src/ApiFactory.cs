using ECommerce.Infrastructure.Data;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Ecommerce.Api.Tests
{
    /// <summary>
    /// Starts the real program against a test database on the local PostgreSQL (ECOMMERCE_TEST_DATABASE,
    /// else ecommerce_test), dropped and made fresh from the model once for each run.
    /// </summary>
    public class ApiFactory : WebApplicationFactory<Program>
    {
        private static readonly string Database = Environment.GetEnvironmentVariable("ECOMMERCE_TEST_DATABASE") ?? "ecommerce_test";
        private static bool _dropped;

        protected override void ConfigureWebHost(IWebHostBuilder builder) =>
            builder.ConfigureAppConfiguration(config => config.AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["ConnectionStrings:DefaultConnection"] = $"Host=localhost;Port=5432;Database={Database};Username=postgres;Password=postgres"
            }));

        protected override IHost CreateHost(IHostBuilder builder)
        {
            var host = builder.Build();
            // A host derived by WithWebHostBuilder comes here too and keeps the run's database.
            if (!_dropped)
            {
                _dropped = true;
                using (var scope = host.Services.CreateScope())
                {
                    scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.EnsureDeleted();
                }
            }
            host.Start();
            return host;
        }
    }

    /// <summary>Every test class that talks to the started program shares one host and one database.</summary>
    [CollectionDefinition("Api")]
    public class ApiCollection : ICollectionFixture<ApiFactory>
    {
    }
}
