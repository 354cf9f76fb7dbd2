/*
 * Tests the sign-in, sign-out, token refresh, password reset and account activation pages over
 * HTTP against the stub back end. The stubs assembly is referenced under the extern alias stubs so
 * the tests can read reset and activation tokens straight from the stub's AuthUsers store instead
 * of from a page. Most checks look at where a response redirects and at the query it carries, such
 * as saveStatus=Y or N, while form errors are read from the response body. A fresh client is used
 * wherever an earlier sign-in must not count.
 */
extern alias stubs;
using System.Net;
using stubs::RMS.Stubs.Services;

namespace RMS.Tests;

[Collection("RMS")]
public class AuthenticationTests
{
    private readonly RmsFixture fixture;
    public AuthenticationTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// Posts the sign-in form; callers judge the outcome by the response's Location header.
    /// </summary>
    private static async Task<HttpResponseMessage> SignIn(HttpClient client, string user, string password) =>
        await client.PostAsync("/Authentication/SignIn", RmsFixture.Form(("UserName", user), ("Password", password)));

    /// <summary>
    /// Decodes the redirect target so that words in its query can be matched plainly, for instance
    /// not%20activated or not+activated becomes not activated.
    /// </summary>
    private static string Query(HttpResponseMessage response) => WebUtility.UrlDecode(response.Headers.Location.OriginalString);

    [Fact]
    public async Task SignIn_GoodPasswordLandsOnDashboard_WrongOrEmptyReturnsToSignIn()
    {
        var client = fixture.Client();
        Assert.Contains("name=\"UserName\"", await client.GetStringAsync("/Authentication/SignIn"));

        // Right credentials send the client to the dashboard at the site root.
        var good = await SignIn(client, RmsFixture.AdminUser, RmsFixture.AdminPassword);
        Assert.Equal("/", good.Headers.Location.OriginalString);

        // A wrong password redirects back to sign-in with a query, and the error shows when that
        // address is fetched, even by a fresh client.
        var wrong = await SignIn(fixture.Client(), RmsFixture.AdminUser, "wrong");
        Assert.StartsWith("/Authentication/SignIn?", wrong.Headers.Location.OriginalString);
        Assert.Contains("Invalid user name or password.", await fixture.Client().GetStringAsync(wrong.Headers.Location));

        // An empty user name redirects to the bare sign-in page with no query.
        var empty = await SignIn(fixture.Client(), "", RmsFixture.AdminPassword);
        Assert.Equal("/Authentication/SignIn", empty.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task RefreshToken_WorksWhileSignedIn_AndNotAfterLogout()
    {
        var client = await fixture.SignedInClient();
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Authentication/RefreshToken")).StatusCode);

        // After logout the refresh request no longer succeeds and is sent back to sign-in.
        var logout = await client.GetAsync("/Authentication/Logout");
        Assert.Equal("/Authentication/SignIn", logout.Headers.Location.OriginalString);
        var refresh = await client.GetAsync("/Authentication/RefreshToken");
        Assert.Contains("/Authentication/SignIn", refresh.Headers.Location.OriginalString);
    }

    [Fact]
    public async Task ForgotThenResetPassword_SignsInWithTheNewPasswordOnly()
    {
        var client = fixture.Client();
        Assert.Contains("ConfirmationEmail", await client.GetStringAsync("/Authentication/ForgotPassword"));
        // An email that no account has yields saveStatus=N, while a known one yields Y and stores
        // a reset token on that account.
        var unknown = await client.PostAsync("/Authentication/ForgotPassword", RmsFixture.Form(("ConfirmationEmail", "nobody@rms.local")));
        Assert.Contains("saveStatus=N", unknown.Headers.Location.OriginalString);

        var forgot = await client.PostAsync("/Authentication/ForgotPassword", RmsFixture.Form(("ConfirmationEmail", "owner@rms.local")));
        Assert.Contains("saveStatus=Y", forgot.Headers.Location.OriginalString);
        var token = AuthUsers.ByEmail("owner@rms.local").ResetToken;
        // The token is escaped for the query and must reappear on the reset page.
        Assert.Contains(token, await client.GetStringAsync("/Authentication/ResetPassword?token=" + Uri.EscapeDataString(token)));

        Task<HttpResponseMessage> Reset(string resetToken, string password, string confirm) => client.PostAsync("/Authentication/ResetPassword",
            RmsFixture.Form(("Email", "owner@rms.local"), ("Token", resetToken), ("NewPassword", password), ("ConfirmPassword", confirm)));

        // Mismatched passwords and a forged token are answered in the page body, a valid pair with
        // the right token redirects with saveStatus=Y, and the same token used a second time is
        // rejected, so it works only once.
        Assert.Contains("The passwords do not match.", await (await Reset(token, "Owner@456", "Owner@789")).Content.ReadAsStringAsync());
        Assert.Contains("The reset link is not valid", await (await Reset("forged", "Owner@456", "Owner@456")).Content.ReadAsStringAsync());
        Assert.Contains("saveStatus=Y", (await Reset(token, "Owner@456", "Owner@456")).Headers.Location.OriginalString);
        Assert.Contains("The reset link is not valid", await (await Reset(token, "Owner@000", "Owner@000")).Content.ReadAsStringAsync());

        // The account reset by its email signs in as owner with the new password only, and the old
        // one gives saveStatus=error.
        Assert.Equal("/", (await SignIn(fixture.Client(), "owner", "Owner@456")).Headers.Location.OriginalString);
        Assert.Contains("saveStatus=error", (await SignIn(fixture.Client(), "owner", "Owner@123")).Headers.Location.OriginalString);
    }

    [Fact]
    public async Task ActivateAccount_NeedsTheRightToken_ThenTheUserSignsIn()
    {
        var client = fixture.Client();
        Assert.Contains("name=\"Token\"", await client.GetStringAsync("/Authentication/ActivateAccount"));
        // Before activation the tenant's correct password is refused, with not activated in the
        // redirect query.
        Assert.Contains("not activated", Query(await SignIn(client, "tenant", "Tenant@123")));

        // A forged token leaves the account inactive and answers saveStatus=N.
        var wrong = await client.PostAsync("/Authentication/ActivateAccount", RmsFixture.Form(("Email", "tenant@rms.local"), ("Token", "forged")));
        Assert.Contains("saveStatus=N", wrong.Headers.Location.OriginalString);

        // The token the stub stored on the account activates it, after which sign-in reaches the
        // dashboard.
        var token = AuthUsers.ByEmail("tenant@rms.local").ActivationToken;
        var right = await client.PostAsync("/Authentication/ActivateAccount", RmsFixture.Form(("Email", "tenant@rms.local"), ("Token", token)));
        Assert.Contains("saveStatus=Y", right.Headers.Location.OriginalString);
        Assert.Equal("/", (await SignIn(fixture.Client(), "tenant", "Tenant@123")).Headers.Location.OriginalString);
    }
}
