/*
 * Checks pages that need no entity data: the error pages and static files, the not-found page, the
 * message partial, the sign-in redirect round trip, and the landing page. Most requests use the
 * fixture's unsigned client. Where a test signs in, it either uses SignedInClient or posts the
 * fixture's admin credentials itself.
 */
using System.Net;

namespace RMS.Tests;

[Collection("RMS")]
public class LayoutAndErrorTests
{
    private readonly RmsFixture fixture;

    public LayoutAndErrorTests(RmsFixture fixture) => this.fixture = fixture;

    [Theory]
    [InlineData("/Error/PermissionDenied", "Permission denied")]
    [InlineData("/Error/Unknown", "Something went wrong")]
    [InlineData("/Error/Unauthenticated", "Sign in required")]
    public async Task ErrorPageOpensInTheLayout(string path, string heading)
    {
        // The pages open without signing in; "+" in the query decodes to a space in the shown
        // message.
        var response = await fixture.Client().GetAsync(path + "?msg=Not+yours");
        var html = await response.Content.ReadAsStringAsync();
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains(heading, html);
        Assert.Contains("Not yours", html);
        // masterForm and the local jQuery script show the error page is rendered inside the shared
        // layout.
        Assert.Contains("id=\"masterForm\"", html);
        Assert.Contains("src=\"/lib/jquery/jquery.min.js\"", html);
    }

    [Fact]
    public async Task LayoutScriptsAndStylesAreServedLocally()
    {
        var client = fixture.Client();
        foreach (var path in new[] { "/lib/jquery/jquery.min.js", "/lib/bootstrap/js/bootstrap.bundle.min.js", "/lib/bootstrap/css/bootstrap.min.css", "/site.js" })
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(path)).StatusCode);
    }

    [Fact]
    public async Task MissingPageShowsUnknownForGetAndPost()
    {
        var client = await fixture.SignedInClient();
        var get = await client.GetAsync("/NoSuch/Page");
        // An unknown route answers 404 yet still renders the "Something went wrong" page, for POST
        // as well as GET.
        Assert.Equal(HttpStatusCode.NotFound, get.StatusCode);
        Assert.Contains("Something went wrong", await get.Content.ReadAsStringAsync());

        var post = await client.PostAsync("/NoSuch/Page", RmsFixture.Form(("a", "b")));
        Assert.Equal(HttpStatusCode.NotFound, post.StatusCode);
        Assert.Contains("Something went wrong", await post.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task MessageControlShowsTheMessageInItsAlertType()
    {
        // The message is URL-encoded and contains <b> tags; type picks the alert's colour class.
        var response = await (await fixture.SignedInClient()).GetAsync("/Home/MessageControl?Message=Unit+%3Cb%3Enot%3C%2Fb%3E+found&type=danger");
        var html = await response.Content.ReadAsStringAsync();
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("alert alert-danger", html);
        // The tags come back HTML-encoded, so they are shown as text rather than taken as markup.
        Assert.Contains("Unit &lt;b&gt;not&lt;/b&gt; found", html);
    }

    [Fact]
    public async Task PageOpenedSignedOutGoesToSignInAndBackAfterIt()
    {
        var client = fixture.Client();
        var response = await client.GetAsync("/User/List");
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        // The sign-in redirect carries the requested path as ReturnUrl.
        Assert.EndsWith("/Authentication/SignIn?ReturnUrl=/User/List", RmsFixture.Location(response));
        // The sign-in form keeps ReturnUrl so the post below can send it back.
        Assert.Contains("name=\"ReturnUrl\" value=\"/User/List\"", await client.GetStringAsync(response.Headers.Location));

        var signedIn = await client.PostAsync("/Authentication/SignIn", RmsFixture.Form(("UserName", RmsFixture.AdminUser), ("Password", RmsFixture.AdminPassword), ("ReturnUrl", "/User/List")));
        // After sign-in the redirect goes to ReturnUrl rather than "/".
        Assert.Equal("/User/List", RmsFixture.Location(signedIn));
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/User/List")).StatusCode);
    }

    [Fact]
    public async Task SigningInLandsOnTheDashboardPageWithItsMenu()
    {
        var client = await fixture.SignedInClient();
        var html = await client.GetStringAsync("/");
        // The landing page loads its dashboard data from '/Dashboard' in the browser; the menu
        // links and "Sign out" show the signed-in layout.
        Assert.Contains("fetch('/Dashboard')", html);
        Assert.Contains("href=\"/Management/Add\"", html);
        Assert.Contains("href=\"/Technician/Add\"", html);
        Assert.Contains("Sign out", html);
    }

}
