/*
 * Drives the slot and technician pages end to end through signed-in clients from the shared
 * RmsFixture, and reads generated ids back out of the returned HTML with regular expressions.
 * Every test builds its names from a fresh Guid, so rows left by earlier runs or other tests never
 * match. Slots need a facility first, which NewFacility adds and then finds again. Each deletion
 * is tried first as a plain GET, which must leave the record in place, and then as a POST carrying
 * the page's antiforgery token, which removes it.
 */
extern alias stubs;
using System.Net;
using System.Text.RegularExpressions;
using stubs::RMS.Stubs.Services;

namespace RMS.Tests;

/// <summary>
/// The "RMS" collection gives every class in it the one RmsFixture instance, and xUnit does not run
/// tests of one collection in parallel.
/// </summary>
[Collection("RMS")]
public class SlotTechnicianTests
{
    private readonly RmsFixture fixture;
    public SlotTechnicianTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// WebUtility.UrlDecode also turns '+' into a space, so a Location holding "msg=On+Monday"
    /// reads as "msg=On Monday" in the assertions.
    /// </summary>
    private static string Location(HttpResponseMessage response) => WebUtility.UrlDecode(response.Headers.Location.OriginalString);

    // A facility added on the Facility page; the slot pages offer the stored facilities.
    private static async Task<string> NewFacility(HttpClient client, string name)
    {
        // The response is not checked; the new facility's id is found in the list instead.
        await client.PostAsync("/Facility/Add", RmsFixture.Form(("FacilityId", Guid.Empty.ToString()), ("CreatedBy", ""), ("FacilityType", name), ("Payment", "0")));
        // Singleline lets .*? cross lines from the name cell to the first DeleteFacility link
        // after it, and {{36}} is the escaped {36} of a Guid's length. The name is not
        // regex-escaped, which works for the "Pool"/"Gym" plus hex names used here. No match
        // yields an empty string.
        return Regex.Match(await client.GetStringAsync("/Facility/List"), $@"<td>{name}</td>.*?DeleteFacility\?fId=([0-9a-f-]{{36}})", RegexOptions.Singleline).Groups[1].Value;
    }

    /// <summary>
    /// Mon.IsOpen is sent twice, "true" then "false", as a checkbox with its hidden field posts it,
    /// and bool binding takes the first value, so Monday is open. Tuesday only sends "false", which
    /// the slot list shows as "Closed".
    /// </summary>
    private static FormUrlEncodedContent Monday(string facilityId, string opens, string closes, string slotId = null) => RmsFixture.Form(
        ("SlotId", slotId ?? Guid.Empty.ToString()), ("FacilityId", facilityId), ("Mon.IsOpen", "true"), ("Mon.IsOpen", "false"),
        ("Mon.OpeningTime", opens), ("Mon.ClosingTime", closes), ("Mon.NumberOfUser", "5"), ("Tue.IsOpen", "false"));

    [Fact]
    public async Task ASlotAddedForAFacilityIsListedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        var facility = await NewFacility(client, $"Pool {Guid.NewGuid():N}");
        // The option text starts with "Pool ", the prefix of the facility name.
        Assert.Contains($"<option value=\"{facility}\">Pool ", await client.GetStringAsync("/Slot/Add"));

        var added = await client.PostAsync("/Slot/Add", Monday(facility, "08:00", "17:00"));
        Assert.Equal("/Slot/List", Location(added));
        var list = await client.GetStringAsync("/Slot/List");
        // Captures the slot id from the first DeleteSlot link after a row showing this facility,
        // Monday as "08:00-17:00 (5)" from NumberOfUser 5, and Tuesday as Closed.
        var row = Regex.Match(list, $@"<td>{facility}</td>\s*<td>08:00-17:00 \(5\)</td>\s*<td>Closed</td>[\s\S]*?DeleteSlot\?sId=([0-9a-f-]{{36}})");
        // The page is passed as the failure message, so a miss shows what was rendered.
        Assert.True(row.Success, list);

        Assert.Contains("value=\"17:00\"", await client.GetStringAsync($"/Slot/Add?sId={row.Groups[1].Value}"));
        var other = await NewFacility(client, $"Pool {Guid.NewGuid():N}");
        // Posting with the existing SlotId updates that slot, so its row now names the second
        // facility.
        await client.PostAsync("/Slot/Add", Monday(other, "08:00", "17:00", row.Groups[1].Value));
        Assert.Contains($"<td>{other}</td>", await client.GetStringAsync("/Slot/List"));
        // A GET without a token must not delete; the row is still listed on the next line.
        await client.GetAsync($"/Slot/DeleteSlot?sId={row.Groups[1].Value}");
        Assert.Contains(other, await client.GetStringAsync("/Slot/List"));
        Assert.Equal("/Slot/List", Location(await RmsFixture.PostFrom(client, "/Slot/List", $"/Slot/DeleteSlot?sId={row.Groups[1].Value}")));
        Assert.DoesNotContain(other, await client.GetStringAsync("/Slot/List"));
    }

    [Fact]
    public async Task ADayClosingBeforeItOpensIsRefusedWithItsMessage()
    {
        var client = await fixture.SignedInClient();
        var refused = await client.PostAsync("/Slot/Add", Monday(await NewFacility(client, $"Gym {Guid.NewGuid():N}"), "17:00", "08:00"));
        Assert.StartsWith("/Slot/Add?msg=On Monday the closing time must be after the opening time.&Status=error", Location(refused));
        // The relative Location Uri is resolved against the client's base address.
        Assert.Contains("On Monday the closing time must be after the opening time.", await client.GetStringAsync(refused.Headers.Location));
    }

    [Fact]
    public async Task ATechnicianWithADocumentIsListedTheDocumentOpensAndBothAreDeleted()
    {
        var client = await fixture.SignedInClient();
        var form = await client.GetStringAsync("/Technician/Add");
        Assert.Contains("name=\"TechDocs\"", form);
        Assert.Contains($"<option value=\"{AuthUsers.AdminId}\">admin</option>", form);

        var name = $"Tom {Guid.NewGuid():N}";
        // The u8 literal gives the UTF-8 bytes, and the download must return exactly these bytes.
        var pdf = "%PDF-1.4 wiring certificate"u8.ToArray();
        var post = new MultipartFormDataContent
        {
            { new StringContent(Guid.Empty.ToString()), "TechnicianId" }, { new StringContent(name), "Name" },
            { new StringContent(AuthUsers.AdminId), "TechnicianUserId" }, { new StringContent("Electrician"), "Skills" },
            { new StringContent("7"), "Score" }, { new StringContent("2"), "Priorities" }, { new ByteArrayContent(pdf), "TechDocs", "cert.pdf" },
        };
        Assert.Equal("/Technician/List", Location(await client.PostAsync("/Technician/Add", post)));
        // Captures the id from the Edit link that follows the name in bold and the Electrician
        // skill.
        var id = Regex.Match(await client.GetStringAsync("/Technician/List"), $@"{name}</strong>[\s\S]*?Electrician[\s\S]*?href=""/Technician/Add\?tId=([0-9a-f-]{{36}})"">Edit<").Groups[1].Value;
        Assert.Contains($"value=\"{name}\"", await client.GetStringAsync($"/Technician/Add?tId={id}"));
        var docs = await client.GetStringAsync($"/Technician/GetDocumentById?id={id}");
        var docId = Regex.Match(docs, @"ViewDocument/([0-9a-f-]{36})").Groups[1].Value;
        var file = await client.GetAsync($"/Technician/ViewDocument/{docId}");
        Assert.Equal("application/pdf", file.Content.Headers.ContentType.MediaType);
        Assert.Equal(pdf, await file.Content.ReadAsByteArrayAsync());

        // Deleting the document from the document page redirects back to the technician's edit
        // page.
        Assert.Equal($"/Technician/Add?tId={id}", Location(await RmsFixture.PostFrom(client, $"/Technician/GetDocumentById?id={id}", $"/Technician/DeleteTechnicianDocument?tdId={docId}&tId={id}")));
        Assert.Contains("This technician has no documents.", await client.GetStringAsync($"/Technician/GetDocumentById?id={id}"));
        var list = await client.GetStringAsync("/Technician/List");
        Assert.Contains("href=\"/mystyles.css\"", list);
        Assert.Contains($"action=\"/Technician/DeleteTechnician?tId={id}\"", list);
        await client.GetAsync($"/Technician/DeleteTechnician?tId={id}");
        Assert.Contains(name, await client.GetStringAsync("/Technician/List"));
        Assert.Equal("/Technician/List", Location(await RmsFixture.PostFrom(client, "/Technician/List", $"/Technician/DeleteTechnician?tId={id}")));
        Assert.DoesNotContain(name, await client.GetStringAsync("/Technician/List"));
    }

    [Fact]
    public async Task ATechnicianWithoutANameOrAnUnknownOneShowsItsMessage()
    {
        var client = await fixture.SignedInClient();
        var refused = await client.PostAsync("/Technician/Add", RmsFixture.Form(("TechnicianId", Guid.Empty.ToString()), ("Name", "")));
        Assert.StartsWith("/Technician/Add?msg=The name is required.&Status=error", Location(refused));
        Assert.Contains("The name is required.", await client.GetStringAsync(refused.Headers.Location));

        // An unknown id still redirects, and the target page carries the back end's message.
        var unknown = await RmsFixture.PostFrom(client, "/Technician/List", $"/Technician/DeleteTechnician?tId={Guid.NewGuid()}");
        Assert.Contains("The technician does not exist.", await client.GetStringAsync(unknown.Headers.Location));
    }
}
