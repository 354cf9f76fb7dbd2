/*
 * Checks the visitor pages against two visitors seeded for a unit of SeedBuilding: listing with
 * contact details, the unit lookup for a building, filtering by building and deleting one visitor
 * by a tokened POST.
 */
using System.Text.RegularExpressions;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

[Collection("RMS")]
public class VisitorTests
{
    // The stand-in back end starts with two visitors for a unit of this building.
    private const string SeedBuilding = "3f2504e0-4f89-41d3-9a0c-0305e82c3302";
    private readonly RmsFixture fixture;
    public VisitorTests(RmsFixture fixture) => this.fixture = fixture;

    [Fact]
    public async Task VisitorsOfAUnitAreListedFilteredByBuildingAndOneIsDeleted()
    {
        var client = await fixture.SignedInClient();
        var list = await client.GetStringAsync("/Visitor/List");
        Assert.Contains("Ana Torres", list);
        Assert.Contains("Luis Vega", list);
        Assert.Contains("<p>luis@example.com</p>", list);
        Assert.Contains("<p>5550100</p>", list);

        // AjaxMethod answers with a JSON array of the building's unit ids; the seeded building has
        // one.
        var units = await client.PostAsync("/Visitor/AjaxMethod", RmsFixture.Form(("buildingId", SeedBuilding)));
        Assert.Equal("[\"3f2504e0-4f89-41d3-9a0c-0305e82c3303\"]", await units.Content.ReadAsStringAsync());

        Assert.Contains("Luis Vega", await client.GetStringAsync($"/Visitor/List?buildingId={SeedBuilding}&byFilter=true"));
        Assert.DoesNotContain("Luis Vega", await client.GetStringAsync($"/Visitor/List?buildingId={Guid.NewGuid()}&byFilter=true"));
        // An unknown id passed as Building also hides the visitor.
        Assert.DoesNotContain("Luis Vega", await client.GetStringAsync($"/Visitor/List?Building={Guid.NewGuid()}&byFilter=true"));
        Assert.Contains("Luis Vega", await (await fixture.SignedInClientWithoutSession()).GetStringAsync("/Visitor/List"));

        // The id comes from the visitor's photo URL, whose query holds the visitor's name.
        var id = Regex.Match(list, @"img/visitor/([0-9a-f-]{36})\?date=[^""]*name=Luis Vega").Groups[1].Value;
        // A GET without a token must leave the visitor listed.
        await client.GetAsync($"/Visitor/DeleteVisitor?vId={id}");
        Assert.Contains("Luis Vega", await client.GetStringAsync("/Visitor/List"));
        var deleted = await PostFrom(client, "/Visitor/List", $"/Visitor/DeleteVisitor?vId={id}");
        Assert.StartsWith("/Visitor/List?Message=Visitor Luis Vega deleted.", Uri.UnescapeDataString(deleted.Headers.Location.OriginalString));
        list = await client.GetStringAsync("/Visitor/List");
        Assert.DoesNotContain("Luis Vega", list);
        Assert.Contains("Ana Torres", list);
    }

    [Fact]
    public async Task DeletingAnUnknownVisitorShowsTheBackEndError()
    {
        var client = await fixture.SignedInClient();
        // A random Guid names no visitor, so the back end's error comes back in the redirect.
        var response = await PostFrom(client, "/Visitor/List", $"/Visitor/DeleteVisitor?vId={Guid.NewGuid()}");
        var location = Uri.UnescapeDataString(response.Headers.Location.OriginalString);
        Assert.StartsWith("/Home/MessageControl?Message=", location);
        Assert.Contains("The visitor does not exist.", location);
    }
}
