/*
 * Exercises the inquiry, service provider, residence and management pages, all of which report
 * results as msg=Success or msg=Error in their redirects. Entity ids are pulled from list markup
 * with IdAfter, which handles both query-string and path-style links. Residence and management
 * saves go as multipart posts through Multipart, which always attaches a document. The residence
 * and management tests also check that a new building and a new committee appear as choices on the
 * residence form.
 */
using System.Net;
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

// Inquiries, service providers, residences and management records through their pages and the stand-in back end.
[Collection("RMS")]
public class InquiryTests
{
    private readonly RmsFixture fixture;
    public InquiryTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// The prefix plus the first 8 hex digits of a new GUID.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// Regex.Escape lets any text be matched literally. The lazy skip then stops at the first link
    /// followed by "/" or "=" and a GUID, which covers both "sId=..." and "GetQrcodeById/..."
    /// links.
    /// </summary>
    private static string IdAfter(string page, string text, string link) =>
        Regex.Match(page, Regex.Escape(text) + $@".*?{link}[/=]([0-9a-f-]{{36}})", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>
    /// The file part "imageDocuments" named doc.png is added every time, even when the array is
    /// empty.
    /// </summary>
    private static MultipartFormDataContent Multipart(byte[] document, params (string Key, string Value)[] fields)
    {
        var content = new MultipartFormDataContent();
        foreach (var (key, value) in fields)
            content.Add(new StringContent(value), key);
        content.Add(new ByteArrayContent(document), "imageDocuments", "doc.png");
        return content;
    }

    [Fact]
    public async Task AnInquiryIsPostedListedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("Inquiry Form", await client.GetStringAsync("/Inquiry/Add"));
        var name = Unique("Nora");
        var added = await client.PostAsync("/Inquiry/Add", RmsFixture.Form(("name", name), ("message", "Is a two-bedroom flat free?")));
        Assert.Equal("/Inquiry/List?msg=Success", Location(added));

        var list = await client.GetStringAsync("/Inquiry/List");
        Assert.Contains("title=\"Is a two-bedroom flat free?\"", list);
        // The row is a header cell with the name, an empty cell and then a cell holding the
        // inquiry's GUID.
        var id = Regex.Match(list, $@"<th>{name}</th>\s*<td></td>\s*<td>([0-9a-f-]{{36}})</td>").Groups[1].Value;
        Assert.Contains("<td>Open</td>", list);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Inquiry/Add?cId={id}")).StatusCode);

        await client.GetAsync($"/Inquiry/DeleteInquiry?cId={id}");
        Assert.Contains(name, await client.GetStringAsync("/Inquiry/List"));
        Assert.Equal("/Inquiry/List?msg=Success", Location(await PostFrom(client, "/Inquiry/List", $"/Inquiry/DeleteInquiry?cId={id}")));
        Assert.DoesNotContain(name, await client.GetStringAsync("/Inquiry/List"));
        // Deleting an id that is already gone redirects with msg=Error.
        Assert.Equal("/Inquiry/List?msg=Error", Location(await PostFrom(client, "/Inquiry/List", $"/Inquiry/DeleteInquiry?cId={id}")));
    }

    [Fact]
    public async Task AServiceProviderIsAddedFilteredEditedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"serviceType\"", await client.GetStringAsync("/ServiceProvider/Add"));
        var name = Unique("Pablo");
        var added = await client.PostAsync("/ServiceProvider/Add", RmsFixture.Form(("name", name), ("serviceType", "Plumber"),
            ("startWorkingat", "2026-01-05T08:00"), ("endWorkingat", "2026-01-05T17:00"), ("mobNo", "5550123"), ("status", "Active"), ("password", "Secret@1")));
        Assert.Equal("/ServiceProvider/List?msg=Success", Location(added));

        // The filter value "plumber" still finds a provider saved as "Plumber".
        var list = await client.GetStringAsync("/ServiceProvider/List?Status=plumber");
        Assert.Contains($"<td>{name}</td>", list);
        Assert.DoesNotContain(name, await client.GetStringAsync("/ServiceProvider/List?Status=Gardener"));
        var id = IdAfter(list, name, "sId");
        Assert.Contains($"value=\"{name}\"", await client.GetStringAsync($"/ServiceProvider/Add?sId={id}"));

        await client.GetAsync($"/ServiceProvider/DeleteServiceProvider?sId={id}");
        Assert.Contains(name, await client.GetStringAsync("/ServiceProvider/List"));
        Assert.Equal("/ServiceProvider/List?msg=Success", Location(await PostFrom(client, "/ServiceProvider/List", $"/ServiceProvider/DeleteServiceProvider?sId={id}")));
        Assert.DoesNotContain(name, await client.GetStringAsync("/ServiceProvider/List"));
    }

    [Fact]
    public async Task AResidenceIsAddedListedWithItsParkingQrCodeAndDocumentsAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"flatOrShop_No\"", await client.GetStringAsync("/Residence/Add"));
        var building = Unique("Tower");
        await client.PostAsync("/Building/Add", RmsFixture.Form(("BuildingName", building), ("TotalFloor", "4")));
        // The residence form lists buildings by name, not by id, as option values.
        Assert.Contains($"<option value=\"{building}\">", await client.GetStringAsync("/Residence/Add"));
        (string, string)[] fields = [("building_No", "7"), ("builgingName", building), ("wingName", "A"), ("floorNo", "2"), ("flatOrShop_No", "12"),
            ("flatOrshop", "Flat"), ("flatSize", "850.5"), ("parking_No", "31"), ("parkingType", "Covered"), ("vistorParking_No", "0"),
            ("statuse", "Occupied"), ("facilityType", "Gym"), ("committeeName", "Board")];
        Assert.Equal("/Residence/List?msg=Success", Location(await client.PostAsync("/Residence/Add", Multipart([1, 2, 3], fields))));
        // Posting the same fields a second time is refused back to the form with msg=Error.
        Assert.Equal("/Residence/Add?msg=Error", Location(await client.PostAsync("/Residence/Add", Multipart([4], fields))));

        var list = await client.GetStringAsync("/Residence/List");
        var id = IdAfter(list, building, "GetQrcodeById");
        // The parking list shows building_No and the building name together, here "7" and the
        // name.
        Assert.Contains($"<td>7 {building}</td>", await client.GetStringAsync("/Residence/ParkingList"));
        // The QR endpoint answers a JSON string, hence the leading quote before the data URI.
        Assert.StartsWith("\"data:image/png;base64,", await client.GetStringAsync($"/Residence/GetQrcodeById/{id}"));
        // The document endpoint answers JSON with the stored bytes encoded as a quoted string.
        Assert.Contains("\"AQID\"", await client.GetStringAsync($"/Residence/GetDocumentById/{id}"));
        Assert.Contains($"value=\"{building}\"", await client.GetStringAsync($"/Residence/Add?resId={id}"));

        await client.GetAsync($"/Residence/DeleteResidence?resId={id}");
        Assert.Contains(building, await client.GetStringAsync("/Residence/List"));
        Assert.Equal("/Residence/List?msg=Success", Location(await PostFrom(client, "/Residence/List", $"/Residence/DeleteResidence?resId={id}")));
        Assert.DoesNotContain(building, await client.GetStringAsync("/Residence/List"));
    }

    [Fact]
    public async Task AManagementRecordIsAddedListedWithItsDocumentsAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"committeeName\"", await client.GetStringAsync("/Management/Add"));
        var committee = Unique("Board");
        var added = await client.PostAsync("/Management/Add", Multipart([9, 8, 7], ("committeeName", committee), ("chairmanName", "Rosa Diaz"), ("contactNumber", "5550199")));
        Assert.Equal("/Management/List?msg=Success", Location(added));

        var list = await client.GetStringAsync("/Management/List");
        Assert.Contains("Rosa Diaz", list);
        var id = IdAfter(list, committee, "mId");
        Assert.Contains("\"CQgH\"", await client.GetStringAsync($"/Management/GetDocumentById/{id}"));
        Assert.Contains($"value=\"{committee}\"", await client.GetStringAsync($"/Management/Add?mId={id}"));
        // A new management record's committee becomes a choice on the residence form.
        Assert.Contains($"<option value=\"{committee}\">", await client.GetStringAsync("/Residence/Add"));

        // An edit refused for a blank number keeps the record's id, so the corrected save edits that record.
        var refused = await client.PostAsync("/Management/Add", Multipart([], ("mId", id), ("committeeName", committee + "B"), ("contactNumber", "")));
        // The refused edit re-renders the form with mId still in a field.
        Assert.Contains($"name=\"mId\" value=\"{id}\"", await refused.Content.ReadAsStringAsync());
        await client.PostAsync("/Management/Add", Multipart([], ("mId", id), ("committeeName", committee + "B"), ("contactNumber", "5550100")));
        list = await client.GetStringAsync("/Management/List");
        // The old name is a prefix of the new one, so a single match means one row remains,
        // renamed, not a second record.
        Assert.Single(Regex.Matches(list, committee));
        // The renamed row still carries the original id.
        Assert.Equal(id, IdAfter(list, committee + "B", "mId"));

        await client.GetAsync($"/Management/DeleteManagement?mId={id}");
        Assert.Contains(committee, await client.GetStringAsync("/Management/List"));
        Assert.Equal("/Management/List?msg=Success", Location(await PostFrom(client, "/Management/List", $"/Management/DeleteManagement?mId={id}")));
        Assert.DoesNotContain(committee, await client.GetStringAsync("/Management/List"));
    }

    [Fact]
    public async Task AMissingFieldIsRefusedWithItsMessage()
    {
        var client = await fixture.SignedInClient();
        // A blank inquiry name redirects back to the form with msg=Error.
        Assert.Equal("/Inquiry/Add?msg=Error", Location(await client.PostAsync("/Inquiry/Add", RmsFixture.Form(("name", ""), ("message", "Hello")))));
        var page = await client.PostAsync("/Management/Add", RmsFixture.Form(("committeeName", "Board"), ("contactNumber", "")));
        // Without the multipart file, the blank contactNumber fails model binding, and the page
        // shows its message with the quotes HTML-encoded.
        Assert.Contains("The value &#x27;&#x27; is invalid.", await page.Content.ReadAsStringAsync());
    }
}
