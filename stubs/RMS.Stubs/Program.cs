// Stand-in for the RMS gRPC back ends: one server holding every service in memory.
// It listens with HTTPS on the addresses the controllers name and on the one appsettings.json gives.
using Grpc.Core;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddGrpc();
builder.WebHost.ConfigureKestrel(kestrel =>
{
    foreach (var url in builder.Configuration.GetSection("ListenUrls").Get<string[]>())
    {
        kestrel.ListenLocalhost(new Uri(url).Port, listen =>
        {
            listen.Protocols = Microsoft.AspNetCore.Server.Kestrel.Core.HttpProtocols.Http2;
            listen.UseHttps();
        });
    }
});

var app = builder.Build();

// Every service implementation of this assembly (a class deriving from a generated ...Base) is mapped.
var mapGrpcService = typeof(GrpcEndpointRouteBuilderExtensions).GetMethod(nameof(GrpcEndpointRouteBuilderExtensions.MapGrpcService), new[] { typeof(IEndpointRouteBuilder) });
foreach (var service in typeof(Program).Assembly.GetTypes().Where(type => !type.IsAbstract
    && type.BaseType?.GetCustomAttributes(typeof(BindServiceMethodAttribute), false).Length > 0))
{
    mapGrpcService.MakeGenericMethod(service).Invoke(null, new object[] { app });
}

// The seeded buildings and units are in place before any service reads them.
RMS.Stubs.Services.CommonSeed.Ensure();
app.Run();
