using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;

namespace RMS.Tests;

// Starts the stub gRPC server (on its real HTTPS ports) and the real web app once for all tests.
public class RmsFixture : IDisposable
{
    public const string AdminUser = "admin";
    public const string AdminPassword = "Admin@123";

    public WebApplicationFactory<Program> Web { get; } = new();

    public RmsFixture()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "RMS.sln")))
            root = Path.GetDirectoryName(root);
        var stubs = Assembly.Load("RMS.Stubs");
        var stubRoot = Path.Combine(root, "stubs", "RMS.Stubs");
        new Thread(() => stubs.EntryPoint.Invoke(null, new object[] { new[] { "--contentRoot", stubRoot } })) { IsBackground = true }.Start();
        for (var tries = 0; ; tries++)
        {
            try { using var tcp = new TcpClient("localhost", 7229); break; }
            catch (SocketException) when (tries < 100) { Thread.Sleep(200); }
        }
    }

    public HttpClient Client() => Web.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    public async Task<HttpClient> SignedInClient()
    {
        var client = Client();
        var response = await client.PostAsync("/Authentication/SignIn", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = AdminUser,
            ["Password"] = AdminPassword,
        }));
        Assert.Equal(System.Net.HttpStatusCode.Redirect, response.StatusCode);
        return client;
    }

    // Signed in by the sign-in cookie alone, as when the session has ended (idle) before the sign-in has.
    public async Task<HttpClient> SignedInClientWithoutSession()
    {
        var client = Web.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = false });
        var signIn = await client.PostAsync("/Authentication/SignIn", Form(("UserName", AdminUser), ("Password", AdminPassword)));
        client.DefaultRequestHeaders.Add("Cookie", signIn.Headers.GetValues("Set-Cookie").First(cookie => cookie.StartsWith(".AspNetCore.Cookies=")).Split(';')[0]);
        return client;
    }

    // A redirect's target with its query unescaped, as the assertions spell it.
    public static string Location(HttpResponseMessage response) => Uri.UnescapeDataString(response.Headers.Location.OriginalString);

    // Posts to url with the antiforgery token of the page at page, as that page's form (a delete button) does.
    public static async Task<HttpResponseMessage> PostFrom(HttpClient client, string page, string url)
    {
        var token = Regex.Match(await client.GetStringAsync(page), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync(url, Form(("__RequestVerificationToken", token)));
    }

    public static FormUrlEncodedContent Form(params (string Key, string Value)[] fields)
        => new(fields.Select(field => new KeyValuePair<string, string>(field.Key, field.Value)));

    public void Dispose() => Web.Dispose();
}

[CollectionDefinition("RMS")]
public class RmsCollection : ICollectionFixture<RmsFixture> { }
