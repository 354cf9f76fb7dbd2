/*
 * Tests adding, listing, signing in as and deleting users through the user pages, with a signed-in
 * client from the fixture. Emails carry a fresh Guid, so each run makes new users. After a delete
 * the removed user's sign-in must fail, while the other user stays listed.
 */
using System.Net;
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

[Collection("RMS")]
public class UserTests
{
    private readonly RmsFixture fixture;
    public UserTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// Field names match the user form; the fixed password lets the test sign in as the new user,
    /// and role "0" stands for no role chosen.
    /// </summary>
    internal static FormUrlEncodedContent NewUser(string first, string email, string role = "Administrador") => RmsFixture.Form(
        ("txt_fname", first), ("txt_lname", "Test"), ("txt_email", email), ("txt_mobile", "5550123"),
        ("drp_gender", "Female"), ("txt_password", "Secret@1"), ("drp_roles", role));

    [Fact]
    public async Task UsersAddedThroughTheFormAreListedAndOneIsDeleted()
    {
        var client = await fixture.SignedInClient();
        var form = await client.GetStringAsync("/User/Add");
        Assert.Contains("name=\"txt_fname\"", form);
        Assert.Contains("<option value=\"Administrador\">Administrador</option>", form);
        Assert.Contains("<option value=\"Female\">Female</option>", form);

        var first = $"ann{Guid.NewGuid():N}@example.com";
        var second = $"bob{Guid.NewGuid():N}@example.com";
        foreach (var (name, email) in new[] { ("Ann", first), ("Bob", second) })
        {
            var added = await client.PostAsync("/User/Add", NewUser(name, email));
            Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
            Assert.Equal($"/User/List?Message=User {name} Test saved.", Location(added));
        }

        var list = await client.GetStringAsync("/User/List");
        Assert.Contains(first, list);
        Assert.Contains(second, list);
        // The id is taken from the avatar URL, whose query ends with the user's full name.
        var id = Regex.Match(list, $@"img/user/([0-9a-f-]{{36}})\?date=[^""]*name=Ann Test""").Groups[1].Value;
        // Each call uses a fresh client, so only these credentials count and the admin's cookies
        // do not; a successful sign-in redirects anywhere but back to the sign-in page.
        Task<HttpResponseMessage> SignIn() => fixture.Client().PostAsync("/Authentication/SignIn", RmsFixture.Form(("UserName", first), ("Password", "Secret@1")));
        Assert.DoesNotContain("/Authentication/SignIn", Location(await SignIn()));

        var alone = await fixture.SignedInClientWithoutSession();
        Assert.Contains("name=\"txt_fname\"", await alone.GetStringAsync("/User/Add"));
        Assert.Contains(first, await alone.GetStringAsync("/User/List"));

        // A GET without a token must leave the user, as the next line checks.
        await client.GetAsync($"/User/DeleteUser?id={id}");
        Assert.Contains(first, await client.GetStringAsync("/User/List"));
        var deleted = await PostFrom(client, "/User/List", $"/User/DeleteUser?id={id}");
        Assert.StartsWith("/User/List?Message=User Ann Test deleted.", Location(deleted));
        // The deleted user can no longer sign in.
        Assert.Contains("Invalid user name or password.", Location(await SignIn()));
        list = await client.GetStringAsync("/User/List");
        Assert.DoesNotContain(first, list);
        Assert.Contains(second, list);
    }

    [Fact]
    public async Task AnIncompleteOrRepeatedUserIsRefusedWithItsMessage()
    {
        var client = await fixture.SignedInClient();
        var email = $"eve{Guid.NewGuid():N}@example.com";

        var refused = await client.PostAsync("/User/Add", NewUser("", email));
        Assert.Equal("/User/List?Message=First name is required.", Location(refused));
        Assert.Contains("First name is required.", await client.GetStringAsync(refused.Headers.Location));
        Assert.Equal("/User/List?Message=Select a role.", Location(await client.PostAsync("/User/Add", NewUser("Eve", email, "0"))));
        // Neither refused post stored the email.
        Assert.DoesNotContain(email, await client.GetStringAsync("/User/List"));

        await client.PostAsync("/User/Add", NewUser("Eve", email));
        // The same email with another first name is still refused.
        Assert.Equal($"/User/List?Message=A user with the email {email} already exists.", Location(await client.PostAsync("/User/Add", NewUser("Eva", email))));
    }

    [Fact]
    public async Task DeletingAnUnknownUserShowsTheBackEndError()
    {
        var client = await fixture.SignedInClient();
        // Adding a user gives /User/List a row whose form supplies the token PostFrom reads.
        await client.PostAsync("/User/Add", NewUser("Uma", $"uma{Guid.NewGuid():N}@example.com"));
        var response = await PostFrom(client, "/User/List", $"/User/DeleteUser?id={Guid.NewGuid()}");
        Assert.StartsWith("/Home/MessageControl?Message=", Location(response));
        Assert.Contains("The user does not exist.", Location(response));
    }
}
