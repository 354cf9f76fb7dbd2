/*
 * Drives the building, committee and checkpoint pages end to end with a signed-in client from the
 * shared fixture, checking raw HTML and redirect targets. Each create test makes a unique name,
 * posts the form, pulls the new row's GUID out of the list markup with IdOf, and then uses that id
 * to open the edit form and to delete. Deletion follows one pattern throughout. A plain GET to the
 * delete URL leaves the row listed, and only PostFrom, given the list page, removes it. The last
 * test reads the visits seeded by RMSGrpcService, filtered by date range and by checkpoint.
 */
extern alias stubs;
using System.Text.RegularExpressions;
using stubs::RMS.Stubs.Services;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

// Buildings, committees and checkpoints: each added through its form, listed, and deleted.
[Collection("RMS")]
public class BuildingTests
{
    /// <summary>
    /// Shared by every class in the "RMS" collection, so rows made by other tests are visible here;
    /// xUnit runs the tests of one collection one after another.
    /// </summary>
    private readonly RmsFixture fixture;
    public BuildingTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// Finds the name's closing cell, then lazily skips to the first "action?bId=" or "action?cId="
    /// link and captures its 36-character GUID. Singleline lets the skip cross row line breaks. The
    /// name goes into the pattern unescaped, so it must hold only literal characters, such as the
    /// letters, digits and spaces used here. A failed match yields an empty string.
    /// </summary>
    private static string IdOf(string list, string name, string action)
        => Regex.Match(list, $@"{name}</td>.*?{action}\?[bc]Id=([0-9a-f-]{{36}})", RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public async Task BuildingIsAddedListedEditedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"TotalFloor\"", await client.GetStringAsync("/Building/Add"));
        // "Tower " is 6 characters and the first 8 hex digits of the GUID bring it to exactly 14,
        // so repeated runs against the shared back end never reuse a name.
        var name = $"Tower {Guid.NewGuid():N}"[..14];
        var added = await client.PostAsync("/Building/Add", RmsFixture.Form(("BuildingName", name), ("TotalFloor", "12"), ("MaxParkingPass", "3")));
        // A successful save redirects to the list with the message and Status=True in the query
        // string.
        Assert.Equal($"/Building/List?msg=Building {name} saved.&Status=True", Location(added));

        var list = await client.GetStringAsync("/Building/List");
        // The cell right after the name reads 0, not one of the posted numbers.
        Assert.Contains($"<td>{name}</td><td>0</td>", list);
        // The delete link's id is the one used for editing too.
        var id = IdOf(list, name, "DeleteBuilding");
        Assert.Contains("value=\"12\"", await client.GetStringAsync($"/Building/Add?bId={id}"));
        // Sending BuildingID makes this an update of the same row. MaxParkingPass is left out of
        // this post.
        await client.PostAsync("/Building/Add", RmsFixture.Form(("BuildingID", id), ("BuildingName", name), ("TotalFloor", "14")));
        Assert.Contains("<td>14</td>", await client.GetStringAsync("/Building/List"));

        // A GET on the delete URL must not delete; the row is still listed afterwards.
        await client.GetAsync($"/Building/DeleteBuilding?bId={id}");
        Assert.Contains(name, await client.GetStringAsync("/Building/List"));
        // The same URL reached through PostFrom from the list page does the delete and names the
        // building in its message.
        Assert.Equal($"/Building/List?msg=Building {name} deleted.&Status=True", Location(await PostFrom(client, "/Building/List", $"/Building/DeleteBuilding?bId={id}")));
        Assert.DoesNotContain(name, await client.GetStringAsync("/Building/List"));
        // A second delete of the same id reports not found with Status=False.
        Assert.Equal("/Building/List?msg=Building not found.&Status=False", Location(await PostFrom(client, "/Building/List", $"/Building/DeleteBuilding?bId={id}")));
    }

    [Fact]
    public async Task BuildingWithoutNameGoesBackToTheFormWithItsMessage()
    {
        var client = await fixture.SignedInClient();
        // A name of only a space counts as missing.
        var refused = await client.PostAsync("/Building/Add", RmsFixture.Form(("BuildingName", " ")));
        Assert.Equal("/Building/Add?msg=Building name is required.&Status=False", Location(refused));
        // Following the redirect shows the message from the query string in a danger alert on the
        // form.
        Assert.Contains("alert-danger\">Building name is required.", await client.GetStringAsync(refused.Headers.Location.OriginalString));
    }

    [Fact]
    public async Task CommitteeIsAddedListedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        // The routes are spelled "Commitee" while the messages say "Committee"; both must be kept
        // exactly as written.
        Assert.Contains("name=\"IsActive\"", await client.GetStringAsync("/Commitee/Add"));
        var name = $"Board {Guid.NewGuid():N}"[..14];
        // IsActive is sent as the text "No" and comes back verbatim in the list cell.
        var added = await client.PostAsync("/Commitee/Add", RmsFixture.Form(("Name", name), ("IsActive", "No")));
        Assert.Equal($"/Commitee/List?msg=Committee {name} saved.&Status=True", Location(added));

        var list = await client.GetStringAsync("/Commitee/List");
        Assert.Contains($"<td>{name}</td><td>No</td>", list);
        var id = IdOf(list, name, "DeleteCommitee");
        Assert.Contains($"value=\"{name}\"", await client.GetStringAsync($"/Commitee/Add?cId={id}"));
        await client.GetAsync($"/Commitee/DeleteCommitee?cId={id}");
        Assert.Contains(name, await client.GetStringAsync("/Commitee/List"));
        Assert.Equal($"/Commitee/List?msg=Committee {name} deleted.&Status=True", Location(await PostFrom(client, "/Commitee/List", $"/Commitee/DeleteCommitee?cId={id}")));
        Assert.DoesNotContain(name, await client.GetStringAsync("/Commitee/List"));
    }

    [Fact]
    public async Task CheckpointIsAddedWithItsQrCodeAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"Notes\"", await client.GetStringAsync("/Checkpoint/Add"));
        // "Gate " plus 8 hex digits gives 13 characters.
        var name = $"Gate {Guid.NewGuid():N}"[..13];
        var added = await client.PostAsync("/Checkpoint/Add", RmsFixture.Form(("Name", name), ("Notes", "North side"), ("IsActive", "Yes")));
        Assert.Equal($"/Checkpoint/List?msg=Checkpoint {name} saved.&Status=True", Location(added));

        var list = await client.GetStringAsync("/Checkpoint/List");
        Assert.Contains($"<td>{name}</td><td>North side</td><td>Yes</td>", list);
        var id = IdOf(list, name, "DeleteCheckpoint");
        // The QR page shows the checkpoint name as its heading and embeds the code as a base64 PNG
        // data URI.
        var qr = await client.GetStringAsync($"/Checkpoint/GetQrcodeById?id={id}");
        Assert.Contains($"<h1 class=\"h4 mb-3\">{name}</h1>", qr);
        Assert.Contains("src=\"data:image/png;base64,iVBOR", qr);

        // Same delete pattern as above: GET does nothing, the PostFrom post deletes.
        await client.GetAsync($"/Checkpoint/DeleteCheckpoint?cId={id}");
        Assert.Contains(name, await client.GetStringAsync("/Checkpoint/List"));
        Assert.Equal($"/Checkpoint/List?msg=Checkpoint {name} deleted.&Status=True", Location(await PostFrom(client, "/Checkpoint/List", $"/Checkpoint/DeleteCheckpoint?cId={id}")));
        Assert.DoesNotContain(name, await client.GetStringAsync("/Checkpoint/List"));
    }

    [Fact]
    public async Task SeededVisitsAreListedByTheirDatesAndShowTheirPng()
    {
        var client = await fixture.SignedInClient();
        // Both dates use local time and the yyyy-MM-dd form the CheckList query expects.
        var (yesterday, today) = (DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
        // Over yesterday to today the seeded "Main gate" appears in two rows, each followed by 2;
        // limiting to today leaves a row followed by 1.
        Assert.Equal(2, Regex.Matches(await client.GetStringAsync($"/Checkpoint/CheckList?FromDate={yesterday}&ToDate={today}"), "<td>Main gate</td><td>2</td>").Count);
        Assert.Contains("<td>Main gate</td><td>1</td>", await client.GetStringAsync($"/Checkpoint/CheckList?FromDate={today}&ToDate={today}"));
        // Filtering by the seeded checkpoint id finds two rows, while a fresh random id finds
        // none.
        Assert.Equal(2, Regex.Matches(await client.GetStringAsync($"/Checkpoint/CheckList?byFilter=true&CheckpointId={RMSGrpcService.SeedCheckpointId}"), "<td>Main gate</td>").Count);
        Assert.DoesNotContain("<td>Main gate</td>", await client.GetStringAsync($"/Checkpoint/CheckList?byFilter=true&CheckpointId={Guid.NewGuid()}"));
        var png = await client.GetByteArrayAsync($"/Checkpoint/GetDocumentById?id={RMSGrpcService.SeedVisitIds[0]}");
        // Bytes 1 to 3 of any PNG file spell "PNG", so this checks the seeded visit's document is
        // a PNG image.
        Assert.Equal("PNG"u8.ToArray(), png[1..4]);
    }
}
