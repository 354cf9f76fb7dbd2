using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

// Dashboard counts, facilities through their form and list, and the seeded facility booking's status and deletion.
[Collection("RMS")]
public class FacilityTests
{
    private const string SeededBooking = "5b1e7a3c-2d4f-4c6b-8e9a-0f1d2c3b4a52";
    private readonly RmsFixture fixture;
    public FacilityTests(RmsFixture fixture) => this.fixture = fixture;

    private static FormUrlEncodedContent Facility(string type, string payment, string id = null) => RmsFixture.Form(
        ("FacilityId", id ?? Guid.Empty.ToString()), ("CreatedBy", ""), ("FacilityType", type), ("Payment", payment), ("Status", "Open"), ("Description", "Test"));

    private static async Task<int> Facilities(HttpClient client)
        => JsonDocument.Parse(await client.GetStringAsync("/Dashboard/Index")).RootElement.GetProperty("facilities").GetInt32();

    [Fact]
    public async Task DashboardCountsANewFacility()
    {
        var client = await fixture.SignedInClient();
        var before = await Facilities(client);
        await client.PostAsync("/Facility/Add", Facility($"Gym {Guid.NewGuid():N}", "10"));
        Assert.Equal(before + 1, await Facilities(client));
    }

    [Fact]
    public async Task DashboardAnswersNothingToARoleWithoutOne()
    {
        var client = fixture.Client();
        var signedIn = await client.PostAsync("/Authentication/SignIn", RmsFixture.Form(("UserName", "owner"), ("Password", "Owner@123")));
        Assert.Equal("/", Location(signedIn));
        var response = await client.GetAsync("/Dashboard/Index");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task FacilityIsAddedListedEditedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"FacilityType\"", await client.GetStringAsync("/Facility/Add"));
        var type = $"Pool {Guid.NewGuid():N}"[..13];
        var added = await client.PostAsync("/Facility/Add", Facility(type, "25"));
        Assert.Equal("/Facility/List?Status=True&Msg=FacilityAdd/Update Successfully!!", Location(added));

        var list = await client.GetStringAsync("/Facility/List");
        Assert.Contains($"<td>{type}</td><td>25</td>", list);
        var id = Regex.Match(list, $@"{type}</td>.*?DeleteFacility\?fId=([0-9a-f-]{{36}})", RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains($"value=\"{type}\"", await client.GetStringAsync($"/Facility/Add?fId={id}"));
        await client.PostAsync("/Facility/Add", Facility(type, "30", id));
        Assert.Contains($"<td>{type}</td><td>30</td>", await client.GetStringAsync("/Facility/List"));

        Assert.Equal($"/Facility/List?msg=Facility {type} deleted.&Status=True", Location(await client.GetAsync($"/Facility/DeleteFacility?fId={id}")));
        Assert.DoesNotContain(type, await client.GetStringAsync("/Facility/List"));
        Assert.Equal("/Facility/List?Status=False&Msg=Facility not found.", Location(await client.GetAsync($"/Facility/Add?fId={id}")));
    }

    [Fact]
    public async Task FacilityWithoutTypeShowsItsMessageOnTheForm()
    {
        var client = await fixture.SignedInClient();
        var refused = await client.PostAsync("/Facility/Add", Facility(" ", "5"));
        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        Assert.Contains("alert-danger\">Facility type is required.", await refused.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SeededBookingIsAcceptedFilteredAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("badge-light-warning\">Pending", await client.GetStringAsync("/FacilityBooking/List"));

        var accepted = await client.GetAsync($"/FacilityBooking/StatusUpdateFacilityBooking?fbId={SeededBooking}&status=Accepted");
        Assert.Equal("/FacilityBooking/List?msg=Booking FB-0001 is now Accepted.&Status=Accepted", Location(accepted));
        Assert.Contains("FB-0001", await client.GetStringAsync("/FacilityBooking/List?byFilter=true&ListStatus=0"));
        Assert.Contains("badge-light-primary\">Accepted", await client.GetStringAsync("/FacilityBooking/List"));
        Assert.DoesNotContain("FB-0001", await client.GetStringAsync("/FacilityBooking/List?byFilter=true&ListStatus=Rejected"));

        Assert.StartsWith("/FacilityBooking/List?msg=Booking FB-0001 deleted.", Location(await client.GetAsync($"/FacilityBooking/DeleteFacilityBooking?fbId={SeededBooking}")));
        Assert.DoesNotContain("FB-0001", await client.GetStringAsync("/FacilityBooking/List"));
        Assert.StartsWith("/FacilityBooking/List?msg=Facility booking not found.", Location(await client.GetAsync($"/FacilityBooking/DeleteFacilityBooking?fbId={SeededBooking}")));
    }
}
