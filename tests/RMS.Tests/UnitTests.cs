/*
 * Checks the unit pages: units are added in bulk through /Unit/View, found again by IdOf in the
 * HTML lists, edited and deleted, and the Spanish and English messages are compared as the app
 * writes them. Names come from fresh Guids, so shared state left by other tests does not match.
 * Deleting units of the CommonSeed residence from this user must be refused with a redirect to
 * /Home/MessageControl.
 */
extern alias stubs;
using System.Net;
using System.Text.RegularExpressions;
using stubs::RMS.Stubs.Services;
using static RMS.Tests.RmsFixture;

namespace RMS.Tests;

[Collection("RMS")]
public class UnitTests
{
    // A signed-in user with no residence chosen works in the empty residence and building.
    private static readonly string Empty = Guid.Empty.ToString();
    private readonly RmsFixture fixture;
    public UnitTests(RmsFixture fixture) => this.fixture = fixture;

    /// <summary>
    /// Each unit becomes its own "Units" field, so the repeated key binds as a list; the residence
    /// is always Empty.
    /// </summary>
    internal static Task<HttpResponseMessage> AddUnits(HttpClient client, string building, params string[] units)
        => client.PostAsync("/Unit/View", RmsFixture.Form(new[] { ("ResidenceId", Empty), ("BuildingId", building) }
            .Concat(units.Select(unit => ("Units", unit))).ToArray()));

    /// <summary>
    /// Takes the first Edit link after the unit's name cell; Singleline lets .*? cross lines. An
    /// absent unit gives an empty string.
    /// </summary>
    internal static string IdOf(string page, string unit)
        => Regex.Match(page, $@"<td>{unit}</td>.*?/Unit/Edit\?uId=([0-9a-f-]{{36}})", RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public async Task UnitsWithParkingsAreAddedListedEditedAndDeleted()
    {
        var client = await fixture.SignedInClient();
        Assert.Contains("name=\"Units\"", await client.GetStringAsync("/Unit/Add"));
        // The Add form also renders for a client holding only the sign-in cookie.
        Assert.Contains("name=\"Units\"", await (await fixture.SignedInClientWithoutSession()).GetStringAsync("/Unit/Add"));
        // [..8] keeps the letter and the first seven hex digits, e.g. "U" plus "3fa2b1c".
        var (first, second) = ($"U{Guid.NewGuid():N}"[..8], $"V{Guid.NewGuid():N}"[..8]);

        var added = await AddUnits(client, Empty, first, second);
        // The assertion stops at "P-", so the parking number that follows is not fixed.
        Assert.StartsWith($"/Unit/UnitRequest?Message=Unidades {first}, {second} se guardaron con éxito.P-", Location(added));

        var list = await client.GetStringAsync("/Unit/List");
        Assert.Contains($"<td>{first}</td><td>P-", list);
        Assert.Contains($"<td>{second}</td><td>P-", list);
        Assert.Contains($"Residence {Empty}", await client.GetStringAsync("/Unit/View"));
        foreach (var page in new[] { "/Unit/ViewUnit", $"/Unit/ViewBuilding?rId={Empty}", "/Unit/UnitRequest" })
            Assert.Contains($"<td>{first}</td>", await client.GetStringAsync(page));

        var id = IdOf(list, first);
        Assert.Contains($"value=\"{first}\"", await client.GetStringAsync($"/Unit/Edit?uId={id}&bId={Empty}"));
        var edited = await client.PostAsync("/Unit/Edit", RmsFixture.Form(("Id", id), ("ResidenceId", Empty), ("BuildingId", Empty),
            ("Name", first + "E"), ("Parking", "P-90"), ("Nature", "Renta")));
        Assert.Equal("/Unit/View", Location(edited));
        Assert.Contains($"<td>{first}E</td><td>P-90</td><td></td><td>Renta</td>", await client.GetStringAsync("/Unit/ViewUnit"));

        // The old list still holds the second unit's id, since only the first was edited.
        await client.GetAsync($"/Unit/DeleteUnit?uId={IdOf(list, second)}&bId={Empty}");
        Assert.Contains(second, await client.GetStringAsync("/Unit/List"));
        var deleted = await PostFrom(client, "/Unit/List", $"/Unit/DeleteUnit?uId={IdOf(list, second)}&bId={Empty}");
        Assert.StartsWith($"/Unit/View?Message=Unidad {second} fue eliminada.", Location(deleted));
        list = await client.GetStringAsync("/Unit/List");
        Assert.DoesNotContain(second, list);
        Assert.Contains(first + "E", list);

        // A unit of another residence stays.
        Assert.StartsWith("/Home/MessageControl", Location(await PostFrom(client, "/Unit/List", $"/Unit/DeleteUnit?uId={CommonSeed.UnitId}&bId={CommonSeed.BuildingId}")));
        Assert.Contains("value=\"A-101\"", await client.GetStringAsync($"/Unit/Edit?uId={CommonSeed.UnitId}&bId={CommonSeed.BuildingId}"));
    }

    [Fact]
    public async Task DeleteAllClearsOnlyThePreQuotationNamed()
    {
        var client = await fixture.SignedInClient();
        // A fresh building keeps the units to clear apart from the one in the Empty building.
        var building = Guid.NewGuid().ToString();
        var (kept, gone) = ($"K{Guid.NewGuid():N}"[..8], $"G{Guid.NewGuid():N}"[..8]);
        await AddUnits(client, Empty, kept);
        // gone is a prefix of gone + "2", so DoesNotContain(gone) below checks that both are
        // cleared.
        await AddUnits(client, building, gone, gone + "2");
        Assert.Contains(gone, await client.GetStringAsync("/Unit/UnitRequest"));

        // Without the antiforgery token nothing is cleared, as the next line shows.
        await client.PostAsync("/Unit/DeleteAllUnit", RmsFixture.Form(("bId", building), ("rId", Empty)));
        Assert.Contains(gone, await client.GetStringAsync("/Unit/List"));
        var response = await PostFrom(client, "/Unit/UnitRequest", $"/Unit/DeleteAllUnit?bId={building}&rId={Empty}");
        Assert.StartsWith("/Unit/UnitRequest?Message=Todas las unidades", Location(response));
        var list = await client.GetStringAsync("/Unit/List");
        Assert.DoesNotContain(gone, list);
        Assert.Contains(kept, list);
        Assert.StartsWith("/Home/MessageControl", Location(await PostFrom(client, "/Unit/UnitRequest", $"/Unit/DeleteAllUnit?bId={CommonSeed.BuildingId}&rId={CommonSeed.ResidenceId}")));
    }

    [Fact]
    public async Task MissingOrRepeatedUnitsAndUnknownUnitsShowTheirMessage()
    {
        var client = await fixture.SignedInClient();
        // A whitespace-only name counts as missing, like the empty one.
        Assert.Equal("/Unit/UnitRequest?Message=The unit number is required.&type=danger", Location(await AddUnits(client, Empty, "", " ")));

        var unit = $"R{Guid.NewGuid():N}"[..8];
        await AddUnits(client, Empty, unit);
        Assert.StartsWith($"/Unit/UnitRequest?Message=The unit {unit} already exists.", Location(await AddUnits(client, Empty, unit)));
        // Assert.Single proves the repeated add stored no second row.
        Assert.Single(Regex.Matches(await client.GetStringAsync("/Unit/List"), $"<td>{unit}</td>"));

        var unknown = await client.GetAsync($"/Unit/Edit?uId={Guid.NewGuid()}&bId={Empty}");
        Assert.Contains("The unit does not exist.", Location(unknown));
    }
}
