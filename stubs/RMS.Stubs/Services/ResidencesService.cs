// Stand-in for the back-end Residences service: a residence's units and parkings, read from the units kept in memory.
using Grpc.Core;
using RMS.Utility.Common;

namespace RMS.Stubs.Services;

public class ResidencesService : Residences.ResidencesBase
{
    private static ResidencesList ListOf(Func<Unit, bool> filter) => new()
    {
        GetProtoResidencesParkingsResponse = { Store.Table<Unit>().Values.Where(filter).OrderBy(unit => unit.Name).Select(UnitsService.ToParking) },
    };

    // The id names a residence or one of its buildings.
    public override Task<ResidencesList> GetResidenceParkingData(ResidenceRequest request, ServerCallContext context)
        => Task.FromResult(ListOf(unit => unit.ResidenceId == request.Id || unit.BuildingId == request.Id));

    public override Task<ResidencesList> GetResidencesAndUnitsAndParkingsByBId(ResidenceUnitRequest request, ServerCallContext context)
        => Task.FromResult(ListOf(unit => unit.ResidenceId == request.ResidenceId));
}
