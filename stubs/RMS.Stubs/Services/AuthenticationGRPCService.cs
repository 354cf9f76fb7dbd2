// Stand-in for the authentication back-end service: keeps the users in memory with PBKDF2-hashed passwords,
// issues HMAC-SHA256 signed JWTs, and writes reset/activation links to its log in place of sending mail.
using System.Security.Cryptography;
using System.Text;
using Grpc.Core;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using RMS.Utility.Models.ReceivedModel;

namespace RMS.Stubs.Services;

public class AuthUser
{
    public string Id { get; init; }
    public string UserName { get; init; }
    public string Email { get; init; }
    public string Role { get; init; }
    public string CompanyId { get; init; }
    public string ImageUrl { get; init; } = "";
    public byte[] Salt { get; set; }
    public byte[] PasswordHash { get; set; }
    public bool IsActive { get; set; }
    public string ResetToken { get; set; }
    public DateTime ResetTokenExpires { get; set; }
    public string ActivationToken { get; set; }

    public void SetPassword(string password)
    {
        Salt = RandomNumberGenerator.GetBytes(16);
        PasswordHash = Hash(password, Salt);
    }

    public bool CheckPassword(string password) =>
        CryptographicOperations.FixedTimeEquals(Hash(password ?? "", Salt), PasswordHash);

    private static byte[] Hash(string password, byte[] salt) =>
        Rfc2898DeriveBytes.Pbkdf2(password, salt, 50_000, HashAlgorithmName.SHA256, 32);
}

// The user store. Seeded: the administrator, an owner and a tenant whose account still waits for activation;
// the Users service adds the account of each user it creates and removes it with the user.
public static class AuthUsers
{
    public const string AdminId = "0f8fad5b-d9cb-469f-a165-70867728950e";
    public const string OwnerId = "1c6d2a80-8f3e-4b7a-9d55-3b1f0e6a4c21";
    public const string CompanyId = "7c9e6679-7425-40de-944b-e07fc1f90ae7";

    public static System.Collections.Concurrent.ConcurrentDictionary<string, AuthUser> Table { get; } = Store.Table<AuthUser>();

    static AuthUsers()
    {
        Add(AdminId, "admin", "admin@rms.local", "SuperAdmin", "Admin@123", true);
        Add(OwnerId, "owner", "owner@rms.local", "Owner", "Owner@123", true);
        Add(Guid.NewGuid().ToString(), "tenant", "tenant@rms.local", "Owner", "Tenant@123", false)
            .ActivationToken = NewToken();
    }

    public static AuthUser Add(string id, string name, string email, string role, string password, bool active)
    {
        var user = new AuthUser { Id = id, UserName = name, Email = email, Role = role, CompanyId = CompanyId, IsActive = active };
        user.SetPassword(password);
        Table[id] = user;
        return user;
    }

    public static string NewToken() => Base64UrlEncoder.Encode(RandomNumberGenerator.GetBytes(32));

    public static AuthUser ByName(string name) => Table.Values.FirstOrDefault(u => u.UserName == name);

    public static AuthUser ByEmail(string email) =>
        Table.Values.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
}

public class AuthenticationGRPCService : AuthenticationGRPC.AuthenticationGRPCBase
{
    private readonly SymmetricSecurityKey key;
    private readonly ILogger<AuthenticationGRPCService> logger;

    public AuthenticationGRPCService(IConfiguration configuration, ILogger<AuthenticationGRPCService> logger)
    {
        key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["Jwt:Key"]));
        this.logger = logger;
    }

    private string IssueToken(AuthUser user)
    {
        var now = DateTime.UtcNow;
        return new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Claims = new Dictionary<string, object>
            {
                [JwtRegisteredClaimNames.Jti] = user.UserName,
                [JwtRegisteredClaimNames.Sub] = user.Id,
                [JwtRegisteredClaimNames.Typ] = user.Role,
                ["RoleName"] = user.Role,
                ["img"] = user.ImageUrl,
                [JwtRegisteredClaimNames.UniqueName] = user.CompanyId,
            },
            IssuedAt = now,
            NotBefore = now,
            Expires = now.AddSeconds(3600),
            SigningCredentials = new SigningCredentials(key, SecurityAlgorithms.HmacSha256),
        });
    }

    public override Task<AuthenticationResponse> AuthenticateUser(AuthenticationRequest request, ServerCallContext context)
    {
        var user = AuthUsers.ByName(request.UserName);
        if (user == null || !user.CheckPassword(request.Password))
            return Task.FromResult(new AuthenticationResponse { Message = "Invalid user name or password." });
        if (!user.IsActive)
        {
            logger.LogInformation("Activation link for {Email}: /Authentication/ActivateAccount (token {Token})", user.Email, user.ActivationToken);
            return Task.FromResult(new AuthenticationResponse { Message = "This account is not activated yet; the activation link was sent to its email." });
        }
        return Task.FromResult(new AuthenticationResponse { Token = IssueToken(user), Message = "Signed in." });
    }

    public override async Task<AuthenticationResponse> RefreshToken(TokenRefreshRequest request, ServerCallContext context)
    {
        var result = await new JsonWebTokenHandler().ValidateTokenAsync(request.ExpiredToken, new TokenValidationParameters
        {
            IssuerSigningKey = key,
            ValidateIssuer = false,
            ValidateAudience = false,
            ValidateLifetime = false,
        });
        var user = result.IsValid && AuthUsers.Table.TryGetValue(result.ClaimsIdentity.FindFirst(JwtRegisteredClaimNames.Sub)?.Value ?? "", out var found) ? found : null;
        if (user == null || !user.IsActive)
            return new AuthenticationResponse { Message = "The token is not valid." };
        return new AuthenticationResponse { Token = IssueToken(user), Message = "Token refreshed." };
    }

    public override Task<ForgotPasswordResponse> ForgotPassword(ForgotPasswordRequest request, ServerCallContext context)
    {
        var user = AuthUsers.ByEmail(request.ConfirmationEmail);
        if (user == null)
            return Task.FromResult(new ForgotPasswordResponse { Success = "N", Message = "No account uses this email." });
        user.ResetToken = AuthUsers.NewToken();
        user.ResetTokenExpires = DateTime.UtcNow.AddHours(1);
        logger.LogInformation("Password reset link for {Email}: /Authentication/ResetPassword?token={Token}", user.Email, user.ResetToken);
        return Task.FromResult(new ForgotPasswordResponse { Success = "Y", Message = "A password reset link was sent to " + user.Email + "." });
    }

    public override Task<ResetPasswordResponse> ResetPassword(ResetPasswordRequest request, ServerCallContext context)
    {
        var user = AuthUsers.ByEmail(request.Email);
        if (user?.ResetToken == null || user.ResetToken != request.Token || user.ResetTokenExpires < DateTime.UtcNow)
            return Task.FromResult(new ResetPasswordResponse { Success = "N", Message = "The reset link is not valid or has expired." });
        if (request.NewPassword != request.ConfirmPassword)
            return Task.FromResult(new ResetPasswordResponse { Success = "N", Message = "The passwords do not match." });
        user.SetPassword(request.NewPassword);
        user.ResetToken = null;
        return Task.FromResult(new ResetPasswordResponse { Success = "Y", Message = "Your password has been reset; sign in with the new password." });
    }

    public override Task<ConfirmAccountResponse> ConfirmAccount(ConfirmAccountRequest request, ServerCallContext context)
    {
        var user = AuthUsers.ByEmail(request.Email);
        if (user?.ActivationToken == null || user.ActivationToken != request.Token)
            return Task.FromResult(new ConfirmAccountResponse { Success = "N", Message = "The activation link is not valid." });
        user.IsActive = true;
        user.ActivationToken = null;
        return Task.FromResult(new ConfirmAccountResponse { Success = "Y", Message = "Your account is activated; sign in." });
    }
}
