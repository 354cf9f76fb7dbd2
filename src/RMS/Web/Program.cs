using Microsoft.AspNetCore.Authentication.Cookies;

var builder = WebApplication.CreateBuilder(args);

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

var app = builder.Build();

app.UseExceptionHandler("/Error/Unknown");
app.UseStatusCodePagesWithReExecute("/Error/Unknown");
app.UseStaticFiles();
app.UseRouting();
app.UseSession();
app.UseAuthentication();
app.UseAuthorization();

app.MapControllerRoute(
    name: "default",
    pattern: "{controller=Dashboard}/{action=Index}/{id?}");

app.Run();

public partial class Program { }
