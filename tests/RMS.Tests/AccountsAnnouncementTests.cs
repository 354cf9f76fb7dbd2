/*
 * Drives the web app's accounts and announcement pages over HTTP, with clients signed in against
 * the stub back end, following each feature from its form to its list and out again. Each test
 * pulls ids out of the returned HTML with regular expressions, then posts forms built with the
 * fixture's Form helper. Payments are added, verified, answered and deleted, and a second
 * signed-in user shows that one user cannot delete another's payment. A unit given an owner on the
 * unit page is expected to show as sold, take a payment and be offered for announcements, and an
 * announcement carries an uploaded file.
 */
using System.Net;
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

/// <summary>
/// The tests share the RMS collection's fixture, so xUnit runs them one after another against the
/// same stub stores rather than in parallel.
/// </summary>
[Collection("RMS")]
public class AccountsAnnouncementTests
{
    private readonly RmsFixture fixture;
    public AccountsAnnouncementTests(RmsFixture fixture) => this.fixture = fixture;

    [Fact]
    public async Task PaymentForASoldUnitIsListedVerifiedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        var units = await client.GetStringAsync("/Accounts/ViewSoldUnit");
        // The pattern matches a Guid in its 36-character form (32 lowercase hex digits and four
        // hyphens), and the first Add link on the sold-unit page names the unit that takes the
        // payment.
        var unitId = Regex.Match(units, @"/Accounts/Add\?uId=([0-9a-f-]{36})").Groups[1].Value;
        Assert.Contains("name=\"Amount\"", await client.GetStringAsync($"/Accounts/Add?uId={unitId}"));

        var other = Guid.NewGuid().ToString(); // someone else's id in the sender field: the payment is still the signed-in user's
        // REF followed by the 32 hex digits of a new Guid gives each run its own reference.
        var reference = $"REF{Guid.NewGuid():N}";
        var saved = await client.PostAsync("/Accounts/Add", RmsFixture.Form(("UnitId", unitId), ("Bill", "1"), ("Amount", "125.50"),
            ("SentBy", other), ("PaymentModeStatus", "2"), ("PaymentReferenceNumber", reference), ("TransactionDate", "2026-12-01"), ("PaymentStatus", "1")));
        Assert.Contains("saved.", Location(saved));
        var list = await client.GetStringAsync("/Accounts/AccountList");
        Assert.Contains("125.50", list);

        // Singleline lets .*? run across lines from the cell showing 125.50 to the first delete
        // link after it, so the captured id is the payment just saved.
        var id = Regex.Match(await client.GetStringAsync("/Accounts/List"), @"<td>125.50</td>.*?DeleteAccounts\?aId=([0-9a-f-]{36})", RegexOptions.Singleline).Groups[1].Value;
        var verified = await client.PostAsync("/Accounts/AdminUpdatestatus", RmsFixture.Form(("Id", id), ("PaymentStatus", "3")));
        Assert.Contains("Payment status changed to", Location(verified));
        // The hidden input carrying the payment id is followed by its status list, and the option
        // selected there must now be 3, the status just set.
        var row = Regex.Match(await client.GetStringAsync("/Accounts/AccountList"), $@"value=""{id}"" />\s*<select[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
        Assert.Equal("3", Regex.Match(row, @"<option value=""(\d)"" selected=""selected""").Groups[1].Value);
        var answered = await client.PostAsync("/Accounts/Updatestatus", RmsFixture.Form(("Id", id), ("MessageByAdmin", "Received"), ("PaymentStatus", "2")));
        Assert.StartsWith("/Accounts/AccountList", Location(answered));
        Assert.Contains("Received", await client.GetStringAsync("/Accounts/AccountList"));
        // A plain GET of the delete link is expected to leave the payment listed, and only the
        // request sent through PostFrom from the list page removes it.
        await client.GetAsync($"/Accounts/DeleteAccounts?aId={id}");
        Assert.Contains(id, await client.GetStringAsync("/Accounts/List"));
        var deleted = await PostFrom(client, "/Accounts/List", $"/Accounts/DeleteAccounts?aId={id}");
        Assert.Equal(HttpStatusCode.Redirect, deleted.StatusCode);
        Assert.DoesNotContain(id, await client.GetStringAsync("/Accounts/List"));

        // Another user's payment is not deleted.
        var email = $"payer{Guid.NewGuid():N}@example.com";
        await client.PostAsync("/User/Add", UserTests.NewUser("Payer", email));
        var payer = fixture.Client();
        // The new user signs in on a separate client, with the password the test expects
        // UserTests.NewUser to give, so the payment added next belongs to that user.
        await payer.PostAsync("/Authentication/SignIn", RmsFixture.Form(("UserName", email), ("Password", "Secret@1")));
        await payer.PostAsync("/Accounts/Add", RmsFixture.Form(("UnitId", unitId), ("Bill", "1"), ("Amount", "60"), ("TransactionDate", "2026-12-02")));
        var theirs = Regex.Match(await payer.GetStringAsync("/Accounts/List"), @"DeleteAccounts\?aId=([0-9a-f-]{36})").Groups[1].Value;
        // The first client's attempt is answered with Status=N, and the payer still sees the
        // payment afterwards.
        Assert.Contains("Status=N", Location(await PostFrom(client, "/Accounts/List", $"/Accounts/DeleteAccounts?aId={theirs}")));
        Assert.Contains(theirs, await payer.GetStringAsync("/Accounts/List"));
    }

    [Fact]
    public async Task UnitGivenAnOwnerOnUnitEditIsSoldTakesAPaymentAndIsAnnouncementsChoice()
    {
        var client = await fixture.SignedInClient();
        // The owner's first name is Olga plus 8 hex digits (12 characters), and the unit's name is
        // S plus 7, so both are new on each run; empty serves below as both the residence and the
        // building of the new unit.
        var (owner, unit, empty) = ($"Olga{Guid.NewGuid():N}"[..12], $"S{Guid.NewGuid():N}"[..8], Guid.Empty.ToString());
        await client.PostAsync("/User/Add", UserTests.NewUser(owner, owner + "@example.com"));
        await UnitTests.AddUnits(client, empty, unit);
        var id = UnitTests.IdOf(await client.GetStringAsync("/Unit/List"), unit);
        // The edit page must offer the new user as an owner, valued as the first name followed by
        // Test, which is the value posted as Owner next.
        Assert.Contains($"<option value=\"{owner} Test\"", await client.GetStringAsync($"/Unit/Edit?uId={id}&bId={empty}"));
        await client.PostAsync("/Unit/Edit", RmsFixture.Form(("Id", id), ("ResidenceId", empty), ("BuildingId", empty), ("Name", unit), ("Owner", $"{owner} Test")));

        // The unit now appears on the sold-unit page with an empty second cell and the owner's
        // name in the third.
        Assert.Matches($@"<td>{unit}</td>\s*<td></td>\s*<td>{owner} Test</td>", await client.GetStringAsync("/Accounts/ViewSoldUnit"));
        var saved = await client.PostAsync("/Accounts/Add", RmsFixture.Form(("UnitId", id), ("Bill", "1"), ("Amount", "80"), ("TransactionDate", "2026-12-01")));
        Assert.Contains($"for {unit} saved.", Location(saved));
        // Asking for the units of the building the unit was added to must return it as a choice
        // for announcements.
        var units = await client.PostAsync("/Announcement/AjaxMethod", RmsFixture.Form(("buildingId", empty)));
        Assert.Contains(unit, await units.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task PaymentWithoutAmountShowsItsMessage()
    {
        var client = await fixture.SignedInClient();
        var units = await client.GetStringAsync("/Accounts/ViewSoldUnit");
        var unitId = Regex.Match(units, @"/Accounts/Add\?uId=([0-9a-f-]{36})").Groups[1].Value;
        var saved = await client.PostAsync("/Accounts/Add", RmsFixture.Form(("UnitId", unitId), ("Bill", "1"), ("TransactionDate", "2026-12-01")));
        // The message is checked on the page the response redirects to, fetched with the same
        // client.
        Assert.Contains("Amount is required.", await client.GetStringAsync(saved.Headers.Location.OriginalString));
    }

    [Fact]
    public async Task AnnouncementWithDocumentIsListedOpenedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"Title\"", await client.GetStringAsync("/Announcement/Add"));
        var units = await client.PostAsync("/Announcement/AjaxMethod", RmsFixture.Form(("buildingId", "4a1e9b52-3c2d-4f7e-8a61-2b9c0d7e5f10" /* the stub's Tower A */)));
        Assert.Contains("A-101", await units.Content.ReadAsStringAsync());
        var title = $"Water cut {Guid.NewGuid():N}";
        // The multipart form sends the announcement fields together with a three-byte file named
        // notice.pdf under Files.
        var form = new MultipartFormDataContent
        {
            { new StringContent(title), "Title" }, { new StringContent("Tuesday 9-12"), "AnnDescription" },
            { new StringContent("2027-01-31"), "ExpiryDate" }, { new StringContent("All"), "AnnouncementFor" },
            { new ByteArrayContent(new byte[] { 1, 2, 3 }), "Files", "notice.pdf" },
        };
        var added = await client.PostAsync("/Announcement/Add", form);
        Assert.StartsWith("/Announcement/List", Location(added));

        var list = await client.GetStringAsync("/Announcement/List");
        Assert.Contains(title, list);
        // The id taken from the document link is the one the delete links use too, so a single id
        // drives both the documents page and the deletion.
        var id = Regex.Match(list, @"GetDocumentById/([0-9a-f-]{36})").Groups[1].Value;
        var docs = await client.GetStringAsync($"/Announcement/GetDocumentById/{id}");
        Assert.Contains("notice.pdf", docs);
        // As with payments, a GET of the delete link leaves the announcement listed, and only
        // PostFrom removes it.
        await client.GetAsync($"/Announcement/DeleteAnnouncement?aId={id}");
        Assert.Contains(title, await client.GetStringAsync("/Announcement/List"));
        await PostFrom(client, "/Announcement/List", $"/Announcement/DeleteAnnouncement?aId={id}");
        Assert.DoesNotContain(title, await client.GetStringAsync("/Announcement/List"));
    }
}
