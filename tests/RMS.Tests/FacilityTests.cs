/*
 * Tests the dashboard's facility count, the facility form and list, and a facility booking from
 * creation to deletion. Dashboard/Index answers JSON whose "facilities" value Facilities reads,
 * and the count test checks it goes up by exactly one. Facility posts go through the Facility
 * helper, where the empty GUID means a new record and a real id means an edit. The booking test
 * reads the booking number from the redirect and the row's id from the list. It checks the list's
 * scripts and the detail endpoints, then accepts the booking and deletes it using links taken from
 * its detail page.
 */
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

// Dashboard counts, facilities through their form and list, and a facility booking made, its status and its deletion.
[Collection("RMS")]
public class FacilityTests
{
    /// <summary>
    /// Id of the facility the list shows as "Party hall".
    /// </summary>
    private const string SeededFacility = "5b1e7a3c-2d4f-4c6b-8e9a-0f1d2c3b4a51";
    private readonly RmsFixture fixture;
    public FacilityTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// An empty-GUID FacilityId makes the save an insert, and passing id turns it into an edit of
    /// that facility. Status is always Open and Description always Test.
    /// </summary>
    private static FormUrlEncodedContent Facility(string type, string payment, string id = null) => RmsFixture.Form(
        ("FacilityId", id ?? Guid.Empty.ToString()), ("CreatedBy", ""), ("FacilityType", type), ("Payment", payment), ("Status", "Open"), ("Description", "Test"));

    /// <summary>
    /// Throws if the body is not JSON or has no "facilities" number, so it only suits a role that
    /// receives dashboard data, such as the admin client.
    /// </summary>
    private static async Task<int> Facilities(HttpClient client)
        => JsonDocument.Parse(await client.GetStringAsync("/Dashboard/Index")).RootElement.GetProperty("facilities").GetInt32();

    [Fact]
    public async Task DashboardCountsANewFacility()
    {
        var client = await fixture.SignedInClient();
        var before = await Facilities(client);
        await client.PostAsync("/Facility/Add", Facility($"Gym {Guid.NewGuid():N}", "10"));
        // Exactly one more holds only because tests in the collection do not run at the same time.
        Assert.Equal(before + 1, await Facilities(client));
    }

    [Fact]
    public async Task DashboardAnswersNothingToARoleWithoutOne()
    {
        // An unsigned client, so this test can sign in as the owner account instead of the admin.
        var client = fixture.Client();
        var signedIn = await client.PostAsync("/Authentication/SignIn", RmsFixture.Form(("UserName", "owner"), ("Password", "Owner@123")));
        Assert.Equal("/", Location(signedIn));
        var response = await client.GetAsync("/Dashboard/Index");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // For this role the dashboard answers 200 with an empty body, which Facilities would fail
        // to parse.
        Assert.Equal("", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task FacilityIsAddedListedEditedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"FacilityType\"", await client.GetStringAsync("/Facility/Add"));
        var type = $"Pool {Guid.NewGuid():N}"[..13];
        var added = await client.PostAsync("/Facility/Add", Facility(type, "25"));
        // Facility saves put Status before Msg in the query string.
        Assert.Equal("/Facility/List?Status=True&Msg=FacilityAdd/Update Successfully!!", Location(added));

        var list = await client.GetStringAsync("/Facility/List");
        Assert.Contains($"<td>{type}</td><td>25</td>", list);
        var id = Regex.Match(list, $@"{type}</td>.*?DeleteFacility\?fId=([0-9a-f-]{{36}})", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains($"value=\"{type}\"", await client.GetStringAsync($"/Facility/Add?fId={id}"));
        // Editing the same id changes Payment from 25 to 30 in the same row.
        await client.PostAsync("/Facility/Add", Facility(type, "30", id));
        Assert.Contains($"<td>{type}</td><td>30</td>", await client.GetStringAsync("/Facility/List"));

        await client.GetAsync($"/Facility/DeleteFacility?fId={id}");
        Assert.Contains(type, await client.GetStringAsync("/Facility/List"));
        Assert.Equal($"/Facility/List?msg=Facility {type} deleted.&Status=True", Location(await PostFrom(client, "/Facility/List", $"/Facility/DeleteFacility?fId={id}")));
        Assert.DoesNotContain(type, await client.GetStringAsync("/Facility/List"));
        // Once deleted, the edit form for that id redirects to the list with a not-found message.
        Assert.Equal("/Facility/List?Status=False&Msg=Facility not found.", Location(await client.GetAsync($"/Facility/Add?fId={id}")));
    }

    [Fact]
    public async Task FacilityWithoutTypeShowsItsMessageOnTheForm()
    {
        var client = await fixture.SignedInClient();
        var refused = await client.PostAsync("/Facility/Add", Facility(" ", "5"));
        // A blank type re-renders the form with 200 rather than redirecting, keeping the posted
        // Payment and Status values.
        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        var form = await refused.Content.ReadAsStringAsync();
        Assert.Contains("alert-danger\">Facility type is required.", form);
        Assert.Contains("name=\"Payment\" value=\"5\"", form);
        Assert.Contains("name=\"Status\" value=\"Open\"", form);
    }

    [Fact]
    public async Task ABookingMadeOnAddIsAcceptedFilteredAndDeletedThroughItsDetail()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains($"<option value=\"{SeededFacility}\">Party hall</option>", await client.GetStringAsync("/FacilityBooking/Add"));
        // The empty GUID names no facility, so the booking is refused back to the form.
        Assert.Equal("/FacilityBooking/Add?msg=Facility not found.&Status=False", Location(await client.PostAsync("/FacilityBooking/Add", RmsFixture.Form(("FacilityId", Guid.Empty.ToString())))));
        var made = await client.PostAsync("/FacilityBooking/Add", RmsFixture.Form(("FacilityId", SeededFacility), ("BookingDate", "2031-05-04"), ("PreferredTime", "18:30")));
        // The pattern is anchored at both ends, so the whole redirect must match; group 1 is the
        // booking number, "FB-" and four digits.
        var number = Regex.Match(Location(made), @"^/FacilityBooking/List\?msg=Booking (FB-\d{4}) is made\.&Status=Pending$").Groups[1].Value;
        var list = await client.GetStringAsync("/FacilityBooking/List");
        // Finds this booking's row by its number and Pending badge, then captures the id attribute
        // "UserDetail_" plus a GUID that the detail endpoints below take as their id.
        var row = Regex.Match(list, $@"{number}</strong>.*?warning"">Pending<.*?id=""(UserDetail_[0-9a-f-]{{36}})""", RegexOptions.Singleline).Groups[1].Value;
        // The row's button opens the booking's detail alone: each detail request answers a link of its own.
        Assert.Equal(["BookedBy_", "UserDetail_", "AccountBookingDetail_"], Regex.Matches(list, @"tblReservation""\)\.on\(""click"", 'a(?:\[id\^=(\w+)\])?'").Select(m => m.Groups[1].Value));
        // "UserDetail_" is 11 characters, so row[11..] is the bare GUID that the BookedBy_ link
        // shares.
        Assert.Contains($"id=\"BookedBy_{row[11..]}\">admin</a>", list);
        Assert.Matches(@"'a\[id\^=UserDetail_\]', async function \(\) \{\s*var url ='/FacilityBooking/GetBookingDetail\?id='", list);

        Assert.Contains("admin@rms.local", await client.GetStringAsync($"/FacilityBooking/GetUserDetail?id={row}"));
        // The same row id answers success true, while an unknown GUID behind the prefix answers
        // false.
        Assert.Equal("{\"success\":true}", await client.GetStringAsync($"/FacilityBooking/GetUserAccountBooking?id={row}"));
        Assert.Equal("{\"success\":false}", await client.GetStringAsync($"/FacilityBooking/GetUserAccountBooking?id=UserDetail_{Guid.NewGuid()}"));
        var detail = await client.GetStringAsync($"/FacilityBooking/GetBookingDetail?id={row}");
        // [\s\S]* crosses line breaks, so the detail must show number, facility, date and time,
        // user and Pending in that order.
        Assert.Matches($@"Booking {number}[\s\S]*Party hall[\s\S]*2031-05-04 18:30[\s\S]*admin[\s\S]*Pending</dd>", detail);
        // Takes the first href containing the action text and HTML-decodes it, so &amp; in the
        // markup becomes a usable &.
        string Link(string page, string action) => WebUtility.HtmlDecode(Regex.Match(page, $@"href=""([^""]*{action}[^""]*)""").Groups[1].Value);
        var accepted = await client.GetAsync(Link(detail, "status=Accepted"));
        Assert.Equal($"/FacilityBooking/List?msg=Booking {number} is now Accepted.&Status=Accepted", Location(accepted));
        // ListStatus accepts the number 0, which still lists the accepted booking, while
        // "Rejected" leaves it out.
        Assert.Contains(number, await client.GetStringAsync("/FacilityBooking/List?byFilter=true&ListStatus=0"));
        Assert.Contains("badge-light-primary\">Accepted", await client.GetStringAsync("/FacilityBooking/List"));
        Assert.DoesNotContain(number, await client.GetStringAsync("/FacilityBooking/List?byFilter=true&ListStatus=Rejected"));

        var page = $"/FacilityBooking/GetBookingDetail?id={row}";
        // The delete URL comes from a form action on the detail page, not from the list.
        var delete = WebUtility.HtmlDecode(Regex.Match(await client.GetStringAsync(page), @"action=""([^""]*DeleteFacilityBooking[^""]*)""").Groups[1].Value);
        await client.GetAsync(delete);
        Assert.Contains(number, await client.GetStringAsync("/FacilityBooking/List"));
        // Only the start of the redirect is checked; the rest of its query is left free.
        Assert.StartsWith($"/FacilityBooking/List?msg=Booking {number} deleted.", Location(await PostFrom(client, page, delete)));
        Assert.DoesNotContain(number, await client.GetStringAsync("/FacilityBooking/List"));
        Assert.StartsWith("/FacilityBooking/List?msg=Facility booking not found.", Location(await PostFrom(client, "/FacilityBooking/List", delete)));
    }
}
