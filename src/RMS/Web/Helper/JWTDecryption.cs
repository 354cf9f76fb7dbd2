// The signed-in user's claims, read from the token that sign-in keeps in the session ("jwt-token").
using Microsoft.IdentityModel.JsonWebTokens;

namespace RMS.Utility.Models
{
    /// <summary>
    /// The claims as read from the token. Its implicit conversions seed view models with the role
    /// and company, and fill CreatedBy as a Guid or as the raw id text, depending on the target's
    /// type.
    /// </summary>
    public class TokenVM
    {
        public string UserId { get; set; }
        public string UserRole { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// A missing or unparsable UserId gives Guid.Empty, so CreatedBy can be empty while
        /// UpdatedBy still holds the raw id text.
        /// </summary>
        private Guid UserGuid => Guid.TryParse(UserId, out var id) ? id : Guid.Empty;

        public static implicit operator ComplaintVM(TokenVM token) => new() { UserRole = token.UserRole, CompanyId = token.CompanyId, CreatedBy = token.UserGuid, UpdatedBy = token.UserId };
        public static implicit operator FacilityVM(TokenVM token) => new() { UserRole = token.UserRole, CompanyId = token.CompanyId, CreatedBy = token.UserId, UpdatedBy = token.UserId };
        public static implicit operator FacilityBookingVM(TokenVM token) => new() { UserRole = token.UserRole, CompanyId = token.CompanyId, UpdatedBy = token.UserId };
        public static implicit operator DocBannerVM(TokenVM token) => new() { UserRole = token.UserRole, CompanyId = token.CompanyId, CreatedBy = token.UserGuid, UpdatedBy = token.UserId };
    }

    public static class JWTDecryption
    {
        // No token (signed out) gives empty claims.
        public static TokenVM GetTokenDecrypt(HttpContext context)
        {
            var token = context.Session.GetString("jwt-token");
            var handler = new JsonWebTokenHandler();
            // CanReadToken checks only that the text has a JWT shape; a malformed token is treated
            // like no token at all.
            if (string.IsNullOrEmpty(token) || !handler.CanReadToken(token))
                return new TokenVM();
            var jsonWebToken = handler.ReadJsonWebToken(token);
            // ReadJsonWebToken only parses the token, and each value comes straight from its
            // payload. The first claim of a type wins, and a missing claim gives null. CompanyId
            // is read from the unique_name claim and falls back to Guid.Empty when that claim is
            // not a Guid.
            string Claim(string type) => jsonWebToken.Claims.FirstOrDefault(claim => claim.Type == type)?.Value;
            return new TokenVM
            {
                UserId = Claim(JwtRegisteredClaimNames.Sub),
                UserRole = Claim("RoleName"),
                CompanyId = Guid.TryParse(Claim(JwtRegisteredClaimNames.UniqueName), out var companyId) ? companyId : Guid.Empty,
            };
        }
    }
}
