// Stand-in for the units back-end service used by the announcement and accounts pages: the units of the Units
// service's table, each with its building's name and, once the unit page gave it an owner (by name), that user's id.
using Grpc.Core;
using RMS.Utility.Models.Enum;
using Unit = RMS.Utility.Common.Unit;

namespace RMS.Stubs.Services;

public static class StubUnits
{
    // The owner is the user of the user pages, or else the sign-in account, of that name.
    public static UnitModel Model(Unit unit) => new()
    {
        Id = unit.Id, Name = unit.Name, BuildingId = unit.BuildingId, OwnerName = unit.Owner,
        BuildingName = Store.Table<RMS.WEB.Helper.BuildingRequest>().GetValueOrDefault(unit.BuildingId)?.BuildingName ?? "",
        OwnerId = unit.Owner == "" ? "" : Store.Table<RMS.Utility.Common.UserData>().Values.FirstOrDefault(user => user.Name == unit.Owner)?.Id
            ?? AuthUsers.ByName(unit.Owner)?.Id ?? "",
    };

    public static IEnumerable<UnitModel> All => Store.Table<Unit>().Values.Select(Model);

    public static bool TryGet(string id, out UnitModel unit) => (unit = Store.Table<Unit>().TryGetValue(id, out var found) ? Model(found) : null) != null;

    public static IEnumerable<UnitModel> Owned(string userId) =>
        All.Where(unit => unit.OwnerId != "" && unit.OwnerId == userId).OrderBy(unit => unit.Name);
}

public class UnitsGRPCService : UnitsGRPC.UnitsGRPCBase
{
    public override Task<UnitsList> GetUnitsList(UnitIdRequest request, ServerCallContext context) =>
        Task.FromResult(new UnitsList { Units = { StubUnits.All.Where(unit => unit.BuildingId == request.Id).OrderBy(unit => unit.Name) } });

    public override Task<ResidenceResponse> GetGetOwnerResidence(ResidenceRequest request, ServerCallContext context)
    {
        var buildings = request.BuildingId.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return Task.FromResult(new ResidenceResponse { ObjUnits = { StubUnits.Owned(request.UserId).Where(unit => buildings.Contains(unit.BuildingId)) } });
    }
}
