using Microsoft.AspNetCore.Http;

namespace RMS.WEB.Helper
{
    public static class Utilities
    {
        // Whether the request carries the sign-in cookie.
        public static bool AuthenticateUser(HttpContext context) => context.User.Identity?.IsAuthenticated == true;
    }
}
