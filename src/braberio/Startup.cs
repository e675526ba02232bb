/*
 * Registers the services the API needs and builds the request pipeline. Services cover CORS, MVC
 * controllers, problem details, non-escaping JSON output, a global request filter and Swagger
 * generation from an XML comments file. The pipeline serves the Swagger JSON and UI, then routing,
 * authorization, CORS and exception handling, and finally maps controllers.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerUI;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Unicode;

namespace braberio
{
    public class Startup
    {
        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddCors(options =>
            {
                options.AddPolicy("Open",
                builder => builder.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());

            });
            services.AddMvc();
            services.AddProblemDetails();
            services.AddControllers();
            services.Configure<JsonOptions>(options =>
            {
                options.JsonSerializerOptions.Encoder = JavaScriptEncoder.Create(UnicodeRanges.All);
            });

            services.Configure<MvcOptions>(options =>
            {
                // Added to MvcOptions.Filters, so it runs for every controller action.
                options.Filters.Add(new RequestTimeOutFilter(1200000));
            });


            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo() { Title = "BRABERIO", Description = "Service Report for TELSAZA" });
                // The XML file is looked for in the application's base directory, so the build
                // must place it there.
                var filePath = Path.Combine(System.AppContext.BaseDirectory, "swagger.xml");
                c.IncludeXmlComments(filePath);
            });
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            app.UseSwagger();
            app.UseSwaggerUI(option => {
                // This path matches the default route UseSwagger serves,
                // /swagger/{documentName}/swagger.json, with "v1" being the name given to
                // SwaggerDoc.
                option.SwaggerEndpoint("/swagger/v1/swagger.json", "My API V1");
            });
            // UseRouting has to come before UseAuthorization and UseEndpoints so those steps can
            // see the selected endpoint.
            app.UseRouting();
            app.UseAuthorization();
            app.UseCors(options =>
            {
                options.AllowAnyOrigin();
                options.AllowAnyMethod();
                options.AllowAnyHeader();
            });
            // With no path or handler given, this relies on AddProblemDetails above to produce the
            // error response.
            app.UseExceptionHandler();
            // These run before UseEndpoints, so they also see requests that controllers handle.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                // Outside Development, plain HTTP requests are redirected to HTTPS.
                app.UseHttpsRedirection();
            }
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }
    }
}
