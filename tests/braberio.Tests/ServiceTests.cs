/*
 * Tests the web host and its request time-out filter. The host tests build the host through
 * Program.CreateHostBuilder; two of them start it on a loopback port and send real HTTP requests
 * to check Swagger, CORS, HTTPS redirection and the missing Server header. The filter test calls
 * RequestTimeOutFilter directly through RunAction, with a hand-built action context.
 */
using braberio;
using braberio.Models;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

public class ServiceTests
{
    [Fact]
    public async Task Host_serves_swagger_with_cors_and_no_server_header()
    {
        // Port 0 lets the operating system choose a free port, so the real address can only be
        // read from IServerAddressesFeature after StartAsync.
        using var host = Program.CreateHostBuilder(new[] { "--urls", "http://127.0.0.1:0" }).Build();
        await host.StartAsync();
        var address = host.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        using var client = new HttpClient { BaseAddress = new Uri(address) };

        var json = await client.GetAsync("/swagger/v1/swagger.json");
        Assert.Equal(HttpStatusCode.OK, json.StatusCode);
        var info = JsonDocument.Parse(await json.Content.ReadAsStringAsync()).RootElement.GetProperty("info");
        Assert.Equal("BRABERIO", info.GetProperty("title").GetString());
        Assert.Equal("Service Report for TELSAZA", info.GetProperty("description").GetString());

        var ui = await client.GetAsync("/swagger/index.html");
        Assert.Equal(HttpStatusCode.OK, ui.StatusCode);
        Assert.Contains("{\"url\":\"/swagger/v1/swagger.json\",\"name\":\"My API V1\"}", await client.GetStringAsync("/swagger/index.js"));

        var request = new HttpRequestMessage(HttpMethod.Get, "/no-such-path");
        request.Headers.Add("Origin", "http://example.org");
        var missing = await client.SendAsync(request);
        Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
        // The path matches no endpoint, yet the 404 still carries the wildcard CORS header because
        // the request sent an Origin header.
        Assert.Equal("*", missing.Headers.GetValues("Access-Control-Allow-Origin").Single());

        foreach (var response in new[] { json, ui, missing })
        {
            // Each of the three responses, whether 200 or 404, must lack a Server header.
            Assert.Null(response.Headers.Server.FirstOrDefault());
        }
        await host.StopAsync();
    }

    [Fact]
    public async Task Controller_route_is_redirected_to_https_in_production()
    {
        // The Production environment with https_port 5001 sets the expected redirect target.
        // PingController is added as an application part so the host has a controller route.
        using var host = Program.CreateHostBuilder(new[] { "--urls", "http://127.0.0.1:0", "--environment", "Production", "--https_port", "5001" })
            .ConfigureServices(services => services.AddControllers().AddApplicationPart(typeof(PingController).Assembly))
            .Build();
        await host.StartAsync();
        var address = host.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        // Automatic redirects are off, so the 307 itself is returned instead of being followed.
        using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(address) };

        var response = await client.GetAsync("/ping");
        Assert.Equal(HttpStatusCode.TemporaryRedirect, response.StatusCode);
        Assert.Equal("https://127.0.0.1:5001/ping", response.Headers.Location.ToString());
        await host.StopAsync();
    }

    [Fact]
    public void Mvc_json_keeps_thai_text_and_every_action_is_time_bounded()
    {
        using var host = Program.CreateHostBuilder(Array.Empty<string>()).Build();

        var json = host.Services.GetRequiredService<IOptions<JsonOptions>>().Value.JsonSerializerOptions;
        var text = JsonSerializer.Serialize(new budget_expenditure_from_revenue { faculty_name_th = "คณะวิทยาศาสตร์" }, json);
        Assert.Contains("\"faculty_name_th\":\"คณะวิทยาศาสตร์\"", text);

        var filters = host.Services.GetRequiredService<IOptions<MvcOptions>>().Value.Filters;
        // Exactly one time-out filter must be registered globally, so every MVC action runs inside
        // it.
        Assert.Single(filters.OfType<RequestTimeOutFilter>());
    }

    [Fact]
    public async Task Time_out_filter_cancels_only_an_action_that_runs_past_its_time()
    {
        // A 50 ms limit cancels the 5000 ms delay; Task.Delay then throws TaskCanceledException, a
        // subclass of OperationCanceledException, hence ThrowsAny.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => RunAction(new RequestTimeOutFilter(50), 5000));
        // A 10 ms action finishes well inside the 5000 ms limit and must complete without
        // throwing.
        await RunAction(new RequestTimeOutFilter(5000), 10);
    }

    /// <summary>
    /// Runs the filter around an action that waits the given milliseconds on the request's abort
    /// token.
    /// </summary>
    private static Task RunAction(RequestTimeOutFilter filter, int actionMilliseconds)
    {
        var httpContext = new DefaultHttpContext();
        var actionContext = new ActionContext(httpContext, new RouteData(), new ActionDescriptor());
        var filters = new List<IFilterMetadata> { filter };
        var executing = new ActionExecutingContext(actionContext, filters, new Dictionary<string, object>(), null);
        return filter.OnActionExecutionAsync(executing, async () =>
        {
            // RequestAborted is read inside the delegate, after the filter has swapped in its
            // linked time-out token; read any earlier, it would be the original, uncancelled
            // token.
            await Task.Delay(actionMilliseconds, httpContext.RequestAborted);
            return new ActionExecutedContext(actionContext, filters, null);
        });
    }
}

/// <summary>
/// A minimal controller that gives the HTTPS redirect test a route at /ping.
/// </summary>
[Route("ping")]
public class PingController : ControllerBase
{
    [HttpGet]
    public string Get() => "pong";
}
