// Stand-in for the back-end Units service: units of a residence and building, kept in memory, each with its parking.
using Grpc.Core;
using RMS.Utility.Common;

namespace RMS.Stubs.Services;

public class UnitsService : Units.UnitsBase
{
    private static IEnumerable<Unit> All => Store.Table<Unit>().Values;

    public UnitsService() => CommonSeed.Ensure();

    public static UnitParking ToParking(Unit unit) => new()
    {
        UnitId = unit.Id, ResidenceId = unit.ResidenceId, BuildingId = unit.BuildingId, Unit = unit.Name, Parking = unit.Parking,
    };

    private static UnitsList ListOf(IEnumerable<Unit> units) => new() { AllUnits = { units.OrderBy(unit => unit.Name) } };

    // Each new unit gets the next free parking place of its building.
    private static string NextParking(string buildingId)
    {
        var taken = All.Where(unit => unit.BuildingId == buildingId).Select(unit => unit.Parking).ToHashSet();
        var number = 1;
        while (taken.Contains($"P-{number}")) number++;
        return $"P-{number}";
    }

    public override Task<UnitResponse> CreateUnitBulk(UnitBulk request, ServerCallContext context)
    {
        var names = request.Units.Select(name => name.Trim()).Where(name => name != "").ToList();
        if (names.Count == 0)
            return Task.FromResult(new UnitResponse { Response = { "The unit number is required." } });
        var taken = names.Where(name => names.Count(other => other == name) > 1 || All.Any(unit => unit.BuildingId == request.BuildingId
            && unit.ResidenceId == request.ResidenceId && unit.Name == name)).Distinct().ToList();
        if (taken.Count > 0)
            return Task.FromResult(new UnitResponse { Response = { $"The unit {string.Join(", ", taken)} already exists." } });
        var response = new UnitResponse();
        foreach (var name in names)
        {
            var unit = new Unit { Id = Guid.NewGuid().ToString(), ResidenceId = request.ResidenceId, BuildingId = request.BuildingId, Name = name, Parking = NextParking(request.BuildingId) };
            Store.Table<Unit>()[unit.Id] = unit;
            response.ProtoUnitAndParkingsResponse.Add(ToParking(unit));
        }
        response.Response.Add($"{names.Count} units saved.");
        return Task.FromResult(response);
    }

    // Stores the unit under its id (a new id when it has none).
    public override Task<UnitResponse> CreateUnit(Unit request, ServerCallContext context)
    {
        if (string.IsNullOrWhiteSpace(request.Name))
            return Task.FromResult(new UnitResponse { Response = { "The unit number is required." } });
        if (string.IsNullOrEmpty(request.Id)) request.Id = Guid.NewGuid().ToString();
        if (string.IsNullOrEmpty(request.Parking)) request.Parking = NextParking(request.BuildingId);
        Store.Table<Unit>()[request.Id] = request;
        return Task.FromResult(new UnitResponse { Response = { $"Unit {request.Name} saved." }, ProtoUnitAndParkingResponse = ToParking(request) });
    }

    private static Unit Find(UnitRequestId request)
        => Store.Table<Unit>().TryGetValue(request.UnitId, out var unit) && unit.BuildingId == request.BuildingId ? unit
            : throw new RpcException(new Status(StatusCode.NotFound, "The unit does not exist."));

    public override Task<Unit> GetUnit(UnitRequestId request, ServerCallContext context) => Task.FromResult(Find(request));

    public override Task<UnitsList> GetBuildingIdUnit(BuildingIdRequest request, ServerCallContext context)
        => Task.FromResult(ListOf(All.Where(unit => unit.BuildingId == request.BuildingId)));

    public override Task<UnitsList> GetResidenceIdUnit(ResidenceIdRequest request, ServerCallContext context)
        => Task.FromResult(ListOf(All.Where(unit => unit.ResidenceId == request.ResidenceId)));

    public override Task<UnitsList> GetUnitRequestUnits(GetUnitRequestByResidenceRequest request, ServerCallContext context)
        => Task.FromResult(ListOf(All.Where(unit => unit.ResidenceId == request.ResidenceId)));

    public override Task<UnitResponse> DeleteUnit(UnitRequestId request, ServerCallContext context)
    {
        var unit = Find(request);
        Store.Table<Unit>().TryRemove(unit.Id, out _);
        return Task.FromResult(new UnitResponse { Response = { $"Unit {unit.Name} deleted." }, ProtoUnitAndParkingResponse = ToParking(unit) });
    }

    // Removes every unit of the pre-quotation (residence and building).
    public override Task<UnitResponse> DeleteUnitBulk(UnitBulkRequestId request, ServerCallContext context)
    {
        var response = new UnitResponse();
        foreach (var unit in All.Where(unit => unit.BuildingId == request.BuildingId && unit.ResidenceId == request.ResidenceId).ToList())
        {
            Store.Table<Unit>().TryRemove(unit.Id, out _);
            response.ProtoUnitAndParkingsResponse.Add(ToParking(unit));
        }
        response.Response.Add($"{response.ProtoUnitAndParkingsResponse.Count} units deleted.");
        return Task.FromResult(response);
    }
}
