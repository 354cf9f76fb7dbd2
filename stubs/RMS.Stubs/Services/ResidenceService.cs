// Stand-in for the residence back-end service: flats and shops with their documents in memory, keyed by res_id,
// plus the facility types and building names the residence form offers (read from the facility and building stores).
using Grpc.Core;
using RMS.Utility.Models.Inquiry;

namespace RMS.Stubs.Services;

public class ResidenceService : Residence.ResidenceBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, ResidenceRequest> Residences = Store.Table<ResidenceRequest>();

    private static ResidenceRequest Find(string id) => Residences.TryGetValue(id, out var residence) ? residence
        : throw new RpcException(new Status(StatusCode.NotFound, "The residence does not exist."));

    private static int Number(string digits) => int.TryParse(digits, out var number) ? number : 0;

    private static ResidencesReply Listed(IEnumerable<ResidenceRequest> residences) => new()
    {
        Residences = { residences.Select(r => { var listed = r.Clone(); listed.ImageDocuments.Clear(); return listed; }) }
    };

    public override Task<ResidenceRequest> GetResidenceById(GetDocumentByIdRequest request, ServerCallContext context) =>
        Task.FromResult(Find(request.Id));

    public override Task<ActionReply> CreateorEditResidence(ResidenceRequest request, ServerCallContext context)
    {
        // A request that carries nothing but the id deletes that residence.
        if (request.Equals(new ResidenceRequest { ResId = request.ResId }))
            return Task.FromResult(new ActionReply { Failure = !Residences.TryRemove(request.ResId, out _) });
        var isNew = Store.IsNone(request.ResId);
        var taken = Residences.Values.Any(r => r.ResId != request.ResId && r.BuilgingName == request.BuilgingName
            && r.WingName == request.WingName && r.FlatOrShopNo == request.FlatOrShopNo);
        if (string.IsNullOrWhiteSpace(request.BuilgingName) || Number(request.FlatOrShopNo) <= 0 || taken || !isNew && !Residences.ContainsKey(request.ResId))
            return Task.FromResult(new ActionReply { Failure = true });
        var residence = request.Clone();
        if (isNew)
            residence.ResId = Guid.NewGuid().ToString();
        else if (residence.ImageDocuments.Count == 0)
            residence.ImageDocuments.Add(Residences[residence.ResId].ImageDocuments);
        Residences[residence.ResId] = residence;
        return Task.FromResult(new ActionReply());
    }

    public override Task<ResidencesReply> GetListFilter(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(Listed(Residences.Values
            .Where(r => string.IsNullOrEmpty(request.Status) || string.Equals(r.Statuse, request.Status, StringComparison.OrdinalIgnoreCase))
            .Where(r => string.IsNullOrEmpty(request.SearchItem) || (r.BuilgingName ?? "").Contains(request.SearchItem, StringComparison.OrdinalIgnoreCase))
            .OrderBy(r => Number(r.BuildingNo)).ThenBy(r => r.BuilgingName).ThenBy(r => Number(r.FlatOrShopNo))));

    public override Task<DocumentsReply> GetDocumentById(GetDocumentByIdRequest request, ServerCallContext context) =>
        Task.FromResult(new DocumentsReply { Documents = { Find(request.Id).ImageDocuments.Select(doc => doc.DocData.ToBase64()) } });

    public override Task<ResidencesReply> GetParkingList(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(Listed(Residences.Values.Where(r => Number(r.ParkingNo) > 0 || Number(r.VistorParkingNo) > 0)
            .OrderBy(r => Number(r.ParkingNo)).ThenBy(r => Number(r.VistorParkingNo))));
}

// The facility types on offer: those of the facilities the facility service holds and has not deleted.
public class ResidenceFacilitiesService : Facilities.FacilitiesBase
{
    public override Task<FacilitiesReply> GetListFilter(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(new FacilitiesReply
        {
            FacilitiesList =
            {
                Store.Table<RMS.Utility.Protos.FacilityRequest>().Values
                    .Where(f => !f.IsDeleted && !string.IsNullOrWhiteSpace(f.FacilityType))
                    .Where(f => string.IsNullOrEmpty(request.Status) || string.Equals(f.Status, request.Status, StringComparison.OrdinalIgnoreCase))
                    .Select(f => f.FacilityType).Distinct().Order().Select(name => new ResidenceOption { Name = name })
            }
        });
}

// The building names on offer: those of the buildings the building service holds.
public class ResidenceBuildingService : Building.BuildingBase
{
    public override Task<BuildingsReply> GetListFilter(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(new BuildingsReply
        {
            BuildingsList =
            {
                Store.Table<RMS.WEB.Helper.BuildingRequest>().Values.Select(b => b.BuildingName)
                    .Where(name => !string.IsNullOrWhiteSpace(name)).Distinct().Order().Select(name => new ResidenceOption { Name = name })
            }
        });
}
