/*
 * Configures the local host with the shared Solnenia registrations, MediatR with validation,
 * FluentValidation, a PostgreSQL EF Core context, the application's security and storage services,
 * controllers, Swagger, an in-memory cache and JWT bearer authentication. At startup it creates
 * the schema if missing, then the pipeline turns thrown exceptions into ProblemDetails JSON ahead
 * of routing, authentication, authorization and controllers.
 */
using System.Text;
using System.Text.Json;
using Ecommerce.Api.Models;
using Ecommerce.Api.Services;
using ECommerce.Application;
using ECommerce.Application.Behaviours;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Exceptions.BaseException;
using ECommerce.Infrastructure.Data;
using FluentValidation;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.Tokens;

namespace Ecommerce.Api
{
    public class LocalStartup : SolneniaStartup
    {

        public void Configure(
          IApplicationBuilder app)
        {
            // The context is scoped, so it needs its own scope here; EnsureCreated builds the
            // schema only when the database is absent.
            using (var scope = app.ApplicationServices.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.EnsureCreated();
            }

            // Refusals of the validators and the handlers' rules answer as ProblemDetails.
            app.UseExceptionHandler(new ExceptionHandlerOptions
            {
                AllowStatusCode404Response = true,
                ExceptionHandler = async context =>
                {
                    var error = context.Features.Get<IExceptionHandlerFeature>()?.Error;
                    // Example: two failures on Name and one on Price give errors {Name: [two
                    // messages], Price: [one]}; a null or unknown error gets a generic 500 title.
                    ProblemDetails problem = error switch
                    {
                        ValidationException validation => new ValidationProblemDetails(validation.Errors
                            .GroupBy(failure => failure.PropertyName)
                            .ToDictionary(group => group.Key, group => group.Select(failure => failure.ErrorMessage).ToArray()))
                        {
                            // A rule thrown with a message alone carries its reason here.
                            Detail = validation.Errors.Any() ? null : validation.Message
                        },
                        DomainException or InvalidOperationException => new ProblemDetails { Title = error.Message },
                        KeyNotFoundException => new ProblemDetails { Status = StatusCodes.Status404NotFound, Title = error.Message },
                        _ => new ProblemDetails { Status = StatusCodes.Status500InternalServerError, Title = "An unexpected error occurred." }
                    };
                    // The validation, domain and invalid-operation arms leave Status null, so they
                    // become 400, and that value is written back into the body too.
                    context.Response.StatusCode = problem.Status ??= StatusCodes.Status400BadRequest;
                    await context.Response.WriteAsJsonAsync<object>(problem);
                }
            });
            // Routing precedes authentication and authorization so that [Authorize] metadata on
            // the matched endpoint is seen.
            app.UseSwagger();
            app.UseSwaggerUI();
            app.UseStaticFiles();
            app.UseRouting();
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }

        public void ConfigureServices(IServiceCollection services)
        {
            // The shared registrations also call AddControllers; the later call below adds its
            // options to the same MVC setup.
            ConfigureSolneniaServices(services);
            // ValidationBehavior is added as an open generic, so it wraps the handling of every
            // request type.
            services.AddMediatR(config => config.RegisterServicesFromAssemblyContaining<ApplicationAssembly>().AddOpenBehavior(typeof(ValidationBehavior<,>)));
            services.AddValidatorsFromAssemblyContaining<ApplicationAssembly>();
            // DefaultConnection is read from configuration each time a context is built.
            services.AddDbContext<ApplicationDbContext>((provider, options) => options.UseNpgsql(provider.GetRequiredService<IConfiguration>().GetConnectionString("DefaultConnection")));
            // Resolves to the same scoped context, so both types share one instance within a
            // request.
            services.AddScoped<IApplicationDbContext>(provider => provider.GetRequiredService<ApplicationDbContext>());
            services.AddSingleton<IPasswordHasher, PasswordHasher>();
            services.AddSingleton<IJwtTokenGenerator, JwtTokenGenerator>();
            services.AddSingleton<IStoreLogoStorage, StoreLogoStorage>();
            services.AddSingleton<IStoreSecretProtector, StoreSecretProtector>();
            services.AddSingleton<IProductImageStorage, ProductImageStorage>();
            // Optional text fields of the entities and commands may be left empty.
            services.AddControllers(options => options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true).AddJsonOptions(options =>
            {
                options.JsonSerializerOptions.PropertyNameCaseInsensitive = true;
            });
            services.AddEndpointsApiExplorer();
            services.AddSwaggerGen();
            // Backs CacheController's IDistributedCache with process memory, so entries vanish on
            // restart.
            services.AddDistributedMemoryCache();
            // [Authorize] routes take the bearer tokens that JwtTokenGenerator signs at login.
            services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer();
            // Read when the bearer options are first built; a missing Jwt:Key makes GetBytes
            // throw, and the token's issuer and audience must match these values.
            services.AddOptions<JwtBearerOptions>(JwtBearerDefaults.AuthenticationScheme).Configure<IConfiguration>((options, configuration) =>
                options.TokenValidationParameters = new TokenValidationParameters
                {
                    ValidIssuer = configuration["Jwt:Issuer"],
                    ValidAudience = configuration["Jwt:Audience"],
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["Jwt:Key"]!))
                });
        }
    }
}
