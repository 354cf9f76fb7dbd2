// Stand-in for the building, unit and resident look-ups of the complaint back end (rms.protos): they read the
// buildings, units and residences that the other stand-in services keep in memory.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Protos;

namespace RMS.Stubs.Services;

public class ProtosBuildingService : Building.BuildingBase
{
    // The buildings carry no dates; the epoch stands for "unknown".
    public static IEnumerable<BuildingModel> Buildings() => Store.Table<RMS.WEB.Helper.BuildingRequest>().Values
        .OrderBy(building => building.BuildingName).Select(building => new BuildingModel
        {
            BuildingId = building.Bid, BuildingName = building.BuildingName, NumberOfFloors = building.TotalFloor,
            CreatedAt = Timestamp.FromDateTime(DateTime.UnixEpoch), UpdatedAt = Timestamp.FromDateTime(DateTime.UnixEpoch),
        });

    public override Task<BuildingListReply> GetBuildingList(EmptyRequest request, ServerCallContext context)
        => Task.FromResult(new BuildingListReply { Data = { Buildings() } });
}

public class ProtosUnitService : Unit.UnitBase
{
    public static IEnumerable<UnitItem> UnitsOf(string buildingId) => Store.Table<RMS.Utility.Common.Unit>().Values
        .Where(unit => unit.BuildingId == buildingId).OrderBy(unit => unit.Name)
        .Select(unit => new UnitItem { UnitId = unit.Id, UnitNumber = unit.Name });

    public override Task<UnitsList> GetUltiLevelUnitByBuildingId(BuildingIdRequest request, ServerCallContext context)
        => Task.FromResult(new UnitsList { Unitss = { UnitsOf(request.Id) } });
}

public class ProtosResidentService : Resident.ResidentBase
{
    private const int PageSize = 10;

    // Every residence, named by its flat or shop and building, as one page of a company's request.
    public override Task<ResidenceReply> GetResidence(RMS.Utility.Protos.ResidenceRequest request, ServerCallContext context)
    {
        if (Store.IsNone(request.CompanyId))
            return Task.FromResult(new ResidenceReply { Msg = "No company is signed in.", Status = "danger" });
        var names = Store.Table<RMS.Utility.Models.Inquiry.ResidenceRequest>().Values
            .Select(residence => $"{residence.FlatOrShopNo} {residence.BuilgingName}".Trim()).OrderBy(name => name).ToList();
        return Task.FromResult(new ResidenceReply
        {
            Data = { names.Select(name => new ResidenceRespModel { ResidenceName = name }) },
            PageSize = PageSize, PageNumber = 1, TotalCount = names.Count,
        });
    }
}
