/*
 * Builds the web app: MVC views with Newtonsoft JSON, an in-memory session, and cookie sign-in
 * that sends unauthenticated users to the sign-in page; it then sets up the request pipeline and
 * the default route.
 */
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;

var builder = WebApplication.CreateBuilder(args);

// This is set before Build so that Constants can read the back-end addresses from the first
// request on.
RMS.Utility.Constants.Configuration = builder.Configuration;

builder.Services.AddControllersWithViews().AddNewtonsoftJson();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddHttpContextAccessor();
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
    .AddCookie(options =>
    {
        options.LoginPath = "/Authentication/SignIn";
        options.AccessDeniedPath = "/Error/PermissionDenied";
    });
// Every page needs a signed-in user, but for the actions marked [AllowAnonymous] (sign-in and the error pages).
builder.Services.AddAuthorization(options => options.FallbackPolicy = new AuthorizationPolicyBuilder().RequireAuthenticatedUser().Build());

var app = builder.Build();

app.UseExceptionHandler("/Error/Unknown");
app.UseStatusCodePagesWithReExecute("/Error/Unknown");
app.UseStaticFiles();
app.UseRouting();
app.UseSession();
// Authentication must run before authorization, or the fallback policy would see every request as
// anonymous and redirect it to sign-in.
app.UseAuthentication();
app.UseAuthorization();

app.MapControllerRoute(
    name: "default",
    pattern: "{controller=Home}/{action=Index}/{id?}");

app.Run();

public partial class Program { }
