/*
 * Covers document banners and complaints, both posted as multipart forms that may carry an
 * uploaded file. The local Form helper builds these bodies and hides the imported RmsFixture.Form,
 * so url-encoded posts are written RmsFixture.Form in full. The complaint test first creates its
 * own building and a unit in it, asks AjaxMethod for that unit's id, and only then can file a
 * complaint against them. Ids for documents, banners and complaints are read from list markup with
 * regular expressions, and deletes follow the GET-does-nothing, PostFrom-deletes pattern.
 */
extern alias stubs;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

[Collection("RMS")]
public class ComplaintTests
{
    private readonly RmsFixture fixture;
    public ComplaintTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// Each field becomes a string part under its key. When fileName is not null, the text is added
    /// UTF-8 encoded as a file part named "Files"; when it is null, no file part is sent at all.
    /// </summary>
    private static MultipartFormDataContent Form(string fileName, string text, params (string Key, string Value)[] fields)
    {
        var form = new MultipartFormDataContent();
        foreach (var (key, value) in fields)
            form.Add(new StringContent(value), key);
        if (fileName != null)
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(text)), "Files", fileName);
        return form;
    }

    /// <summary>
    /// Returns group 1 of the first match, or an empty string when nothing matches.
    /// </summary>
    private static string Id(string page, string pattern) => Regex.Match(page, pattern).Groups[1].Value;

    [Fact]
    public async Task DocBannersAreAddedWithTheirDocumentListedDownloadedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"Files\"", await client.GetStringAsync("/DocBanner/Add"));
        // Posting with no file re-renders the form with a message, not a redirect, so the body is
        // read directly.
        Assert.Contains("Choose a document for the banner.", await (await client.PostAsync("/DocBanner/Add", Form(null, null, ("Status", "1")))).Content.ReadAsStringAsync());

        // The full 32-digit GUID keeps the file name unique; it is not shortened here.
        var name = $"banner{Guid.NewGuid():N}.txt";
        var added = await client.PostAsync("/DocBanner/Add", Form(name, "banner text", ("Status", "1")));
        // Banner saves report Status=1 and Msg in this order and wording, unlike the other pages.
        Assert.Equal("/DocBanner/List?Status=1&Msg=DocBanner Add/Update Successfully!!", Location(added));

        var list = await client.GetStringAsync("/DocBanner/List");
        // Group 1 is the stored document's id, taken from the download link whose text is
        // lowercase letters, an underscore and the uploaded name. Status 1 shows as Active in the
        // next cell. Group 2 is the banner's own id from the delete link further on.
        var row = Regex.Match(list, $@"GetDocumentById\?id=([0-9a-f-]{{36}})"">[a-z]+_{name}</a></td>\s*<td>Active</td>.*?DeleteDocBanner\?dbId=([0-9a-f-]{{36}})", RegexOptions.Singleline);
        Assert.True(row.Success);
        // The download returns exactly the bytes uploaded.
        Assert.Equal("banner text", await client.GetStringAsync($"/DocBanner/GetDocumentById?id={row.Groups[1].Value}"));

        await client.GetAsync($"/DocBanner/DeleteDocBanner?dbId={row.Groups[2].Value}");
        Assert.Contains(name, await client.GetStringAsync("/DocBanner/List"));
        var deleted = await PostFrom(client, "/DocBanner/List", $"/DocBanner/DeleteDocBanner?dbId={row.Groups[2].Value}");
        // Here the success status is the word "success", not True.
        Assert.Equal("/DocBanner/List?msg=Document banner deleted.&Status=success", Location(deleted));
        Assert.DoesNotContain(name, await client.GetStringAsync("/DocBanner/List"));
    }

    [Fact]
    public async Task ComplaintsAreAddedForABuildingListedFilteredDownloadedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        // The tower name is cut to 14 characters; the title keeps its full GUID.
        var (tower, title) = ($"Tower {Guid.NewGuid():N}"[..14], $"Leak {Guid.NewGuid():N}");
        await client.PostAsync("/Building/Add", RmsFixture.Form(("BuildingName", tower)));
        // The inline (?s) flag does what Singleline does in IdOf, letting the skip cross lines.
        var building = Id(await client.GetStringAsync("/Building/List"), $@"(?s){tower}</td>.*?DeleteBuilding\?bId=([0-9a-f-]{{36}})");
        // ResidenceId is the empty GUID and Units names one unit, "C-101", so the new building has
        // a unit for the AjaxMethod lookup below to return.
        await client.PostAsync("/Unit/View", RmsFixture.Form(("ResidenceId", Guid.Empty.ToString()), ("BuildingId", building), ("Units", "C-101")));
        var fresh = await client.GetStringAsync("/Complaint/Add");
        Assert.Contains($"<option value=\"{building}\">{tower}</option>", fresh);
        // The user choices include the admin account, listed by its id and shown as "admin".
        Assert.Contains($"<option value=\"{(stubs::RMS.Stubs.Services.AuthUsers.AdminId)}\">admin</option>", fresh);

        // With no building chosen the form comes back with the message and the buildings to choose from.
        var refused = await (await client.PostAsync("/Complaint/Add", Form(null, null, ("Title", title)))).Content.ReadAsStringAsync();
        Assert.Contains("alert-danger\" role=\"alert\">Select a building.", refused);
        Assert.Contains($"value=\"{title}\"", refused);
        Assert.Contains($"<option value=\"{building}\">{tower}</option>", refused);
        // AjaxMethod is posted with no body and answers JSON. (?i) accepts any casing of the
        // unitId key, and the first unit found is taken.
        var unit = Id(await (await client.PostAsync($"/Complaint/AjaxMethod?buildingId={building}", null)).Content.ReadAsStringAsync(), @"(?i)""unitId"":""([0-9a-f-]{36})""");

        var added = await client.PostAsync("/Complaint/Add", Form("photo.txt", "water on the floor", ("Title", title), ("Priority", "High"),
            ("Status", "0"), ("BuildingId", building), ("UnitId", unit), ("UserId", stubs::RMS.Stubs.Services.AuthUsers.AdminId)));
        // A new complaint redirects with its Status value, here 0.
        Assert.Equal("/Complaint/List?Status=0&Msg=ComplaintAdd/Update Successfully!!", Location(added));

        var list = await client.GetStringAsync($"/Complaint/List?byFilter=true&Building={building}&ListStatus=0");
        Assert.Contains($"<td>{tower}</td>", list);
        // With ListStatus=1 the status-0 complaint must not appear; the title cell is followed by
        // a div, which the pattern relies on.
        Assert.DoesNotContain($"<td>{title}<div", await client.GetStringAsync($"/Complaint/List?byFilter=true&Building={building}&ListStatus=1"));
        // Unlike banners, the complaint's document link text is the bare file name, and
        // downloading it returns the uploaded text.
        Assert.Equal("water on the floor", await client.GetStringAsync($"/Complaint/GetDocumentById?id={Id(list, @"GetDocumentById\?id=([0-9a-f-]{36})"">photo.txt")}"));

        // Taking the first delete link is enough because the list was filtered to this test's own
        // new building.
        var id = Id(list, @"DeleteComplaint\?cId=([0-9a-f-]{36})");
        Assert.Contains($"value=\"{title}\"", await client.GetStringAsync($"/Complaint/Add?cId={id}"));
        // Sending ComplaintId updates the existing complaint. The redirect now carries Status=1,
        // and no file is attached.
        Assert.Equal("/Complaint/List?Status=1&Msg=ComplaintAdd/Update Successfully!!", Location(await client.PostAsync("/Complaint/Add",
            Form(null, null, ("ComplaintId", id), ("Title", title + " read"), ("Status", "1"), ("BuildingId", building)))));
        Assert.Contains($"<td>{title} read<div", await client.GetStringAsync("/Complaint/List"));
        await client.GetAsync($"/Complaint/DeleteComplaint?cId={id}");
        Assert.Contains(title, await client.GetStringAsync("/Complaint/List"));
        // The delete message uses the edited title.
        Assert.Equal($"/Complaint/List?msg=Complaint {title} read deleted.&Status=success", Location(await PostFrom(client, "/Complaint/List", $"/Complaint/DeleteComplaint?cId={id}")));
        Assert.DoesNotContain(title, await client.GetStringAsync("/Complaint/List"));
    }
}
