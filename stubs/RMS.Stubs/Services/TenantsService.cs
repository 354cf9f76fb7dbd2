// Stand-in for the back-end Tenants service: a residence with the buildings its stored units lie in.
using Grpc.Core;
using RMS.Utility.Common;

namespace RMS.Stubs.Services;

public class TenantsService : Tenants.TenantsBase
{
    private static ResidenceRequest Residence(string id)
    {
        var units = Store.Table<Unit>().Values.Where(unit => unit.ResidenceId == id).ToList();
        var residence = new ResidenceRequest { Id = id, ResidenceHeader = new ResidenceHeader() };
        if (units.Count > 0) residence.ResidenceHeader.Residence.Add(new ResidenceItem { Id = id });
        residence.ResidenceWorks.AddRange(units.Select(unit => unit.BuildingId).Distinct().Select(building => new ResidenceWork { Id = building }));
        return residence;
    }

    public override Task<ResidenceRequest> GetResidenceById(ResidenceRequestId request, ServerCallContext context)
        => Task.FromResult(Residence(request.Id));

    public override Task<ResidenceRequest> GetResidenceRequest(ResidenceRequestId request, ServerCallContext context)
        => Task.FromResult(Residence(request.Id));
}
