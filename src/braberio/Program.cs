/*
 * Builds and runs the web host with default configuration, Startup for services and pipeline, and
 * Kestrel set not to advertise itself.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace braberio
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Run blocks until the host shuts down.
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                    webBuilder.ConfigureKestrel(options =>
                    {
                        // With this false, Kestrel sends no Server response header.
                        options.AddServerHeader = false;
                    });
                });
    }
}
