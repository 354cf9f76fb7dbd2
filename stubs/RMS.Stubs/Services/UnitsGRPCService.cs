// Stand-in for the units back-end service used by the announcement and accounts pages: units in memory.
// Seeded with two buildings' units, two of them sold (to the seeded admin and owner), for the forms to choose from.
using System.Collections.Concurrent;
using Grpc.Core;
using RMS.Utility.Models.Enum;

namespace RMS.Stubs.Services;

public static class StubUnits
{
    public const string TowerA = "4a1e9b52-3c2d-4f7e-8a61-2b9c0d7e5f10";
    public const string TowerB = "9d3c7e21-6b4a-4c8f-b2e5-7f0a1d2c3b40";

    public static ConcurrentDictionary<string, UnitModel> Table { get; } = Store.Table<UnitModel>();

    static StubUnits()
    {
        Add("A-101", TowerA, "Tower A", AuthUsers.AdminId, "admin");
        Add("A-102", TowerA, "Tower A", AuthUsers.OwnerId, "owner");
        Add("B-201", TowerB, "Tower B", "", "");
    }

    private static void Add(string name, string buildingId, string buildingName, string ownerId, string ownerName)
    {
        var unit = new UnitModel { Id = Guid.NewGuid().ToString(), Name = name, BuildingId = buildingId, BuildingName = buildingName, OwnerId = ownerId, OwnerName = ownerName };
        Table[unit.Id] = unit;
    }

    public static IEnumerable<UnitModel> Owned(string userId) =>
        Table.Values.Where(unit => unit.OwnerId != "" && unit.OwnerId == userId).OrderBy(unit => unit.Name);
}

public class UnitsGRPCService : UnitsGRPC.UnitsGRPCBase
{
    public override Task<UnitsList> GetUnitsList(UnitIdRequest request, ServerCallContext context) =>
        Task.FromResult(new UnitsList { Units = { StubUnits.Table.Values.Where(unit => unit.BuildingId == request.Id).OrderBy(unit => unit.Name) } });

    public override Task<ResidenceResponse> GetGetOwnerResidence(ResidenceRequest request, ServerCallContext context)
    {
        var buildings = request.BuildingId.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return Task.FromResult(new ResidenceResponse { ObjUnits = { StubUnits.Owned(request.UserId).Where(unit => buildings.Contains(unit.BuildingId)) } });
    }
}
