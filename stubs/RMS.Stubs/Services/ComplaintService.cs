// Stand-in for the complaint back-end service: complaints and their uploaded documents in memory, per company.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Protos;

namespace RMS.Stubs.Services;

public class ComplaintService : Complaint.ComplaintBase
{
    private const string Saved = "ComplaintAdd/Update Successfully!!";
    private static System.Collections.Concurrent.ConcurrentDictionary<string, ComplaintRequest> Complaints => Store.Table<ComplaintRequest>();

    // The form's choices: every building, the units of the chosen building, the users of the company.
    private static ComplaintRequest WithLists(ComplaintRequest reply, string msg)
    {
        reply.Msg = msg;
        reply.BuildingList.AddRange(ProtosBuildingService.Buildings());
        reply.UnitList.AddRange(ProtosUnitService.UnitsOf(reply.BuildingId));
        reply.UserList.AddRange(AuthUsers.Table.Values.Where(user => user.CompanyId == reply.CompanyId)
            .OrderBy(user => user.UserName).Select(user => new UserModel { UserId = user.Id, UserName = user.UserName }));
        return reply;
    }

    private static ComplaintRequest Refused(ComplaintRequest request, string msg)
    {
        var reply = request.Clone();
        reply.Files.Clear();
        reply.Status = "danger";
        return WithLists(reply, msg);
    }

    // A complaint with the form's choices; for no complaint id (a new one's form), the choices alone.
    public override Task<ComplaintRequest> GetComplaintById(ComplaintRequest request, ServerCallContext context)
        => Task.FromResult(Store.IsNone(request.ComplaintId) ? WithLists(new ComplaintRequest { CompanyId = request.CompanyId }, "")
            : Complaints.TryGetValue(request.ComplaintId, out var complaint) && complaint.CompanyId == request.CompanyId
            ? WithLists(complaint.Clone(), "All data populated!!")
            : new ComplaintRequest { Msg = "The complaint does not exist.", Status = "danger" });

    public override Task<ComplaintRequest> ComplaintAddUpdateGrpc(ComplaintRequest request, ServerCallContext context)
    {
        if (string.IsNullOrWhiteSpace(request.Title))
            return Task.FromResult(Refused(request, "The title is required."));
        if (Store.IsNone(request.BuildingId) || !Store.Table<RMS.WEB.Helper.BuildingRequest>().ContainsKey(request.BuildingId))
            return Task.FromResult(Refused(request, "Select a building."));
        var isNew = Store.IsNone(request.ComplaintId);
        if (!isNew && !Complaints.TryGetValue(request.ComplaintId, out _))
            return Task.FromResult(Refused(request, "The complaint does not exist."));

        var complaint = request.Clone();
        complaint.Files.Clear();
        if (isNew)
        {
            complaint.ComplaintId = Guid.NewGuid().ToString();
            complaint.CreatedAt = Timestamp.FromDateTime(DateTime.UtcNow);
        }
        else
        {
            var stored = Complaints[request.ComplaintId];
            complaint.CreatedBy = stored.CreatedBy;
            complaint.CreatedAt = stored.CreatedAt;
            complaint.Files.AddRange(stored.Files);
        }
        foreach (var file in request.Files.Where(file => file.DocumentReference != ""))
        {
            complaint.Files.Add(new ComplaintDocsModel
            {
                DocumentId = Guid.NewGuid().ToString(), DocumentName = file.DocumentName,
                DocumentReference = Store.DataUri(file.DocumentName, file.DocumentReference),
            });
        }
        complaint.Msg = "";
        complaint.UpdatedAt = Timestamp.FromDateTime(DateTime.UtcNow);
        Complaints[complaint.ComplaintId] = complaint;
        var reply = complaint.Clone();
        reply.Msg = Saved;
        reply.Files.Clear();
        return Task.FromResult(reply);
    }

    // The company's complaints, newest first; with ByFilter by date, building, unit and status; a page of PageSize from page OffsetValue.
    public override Task<ComplaintListReply> ComplaintListGrpc(ComplaintListRequest request, ServerCallContext context)
    {
        var complaints = Complaints.Values.Where(complaint => complaint.CompanyId == request.CompanyId);
        if (request.ByFilter)
        {
            var (from, to) = (request.FromDate.ToDateTime().Date, request.ToDate.ToDateTime().Date.AddDays(1));
            complaints = complaints.Where(complaint => complaint.ComplainDate.ToDateTime() >= from && complaint.ComplainDate.ToDateTime() < to);
            if (!Store.IsNone(request.BuildingId)) complaints = complaints.Where(complaint => complaint.BuildingId == request.BuildingId);
            if (!Store.IsNone(request.UnitId)) complaints = complaints.Where(complaint => complaint.UnitId == request.UnitId);
            if (request.ListStatus != RMS.Utility.Protos.Status.All)
                complaints = complaints.Where(complaint => complaint.Status == ((int)request.ListStatus).ToString());
        }
        var all = complaints.OrderByDescending(complaint => complaint.ComplainDate.ToDateTime()).ToList();
        var page = request.PageSize > 0 ? all.Skip((Math.Max(request.OffsetValue, 1) - 1) * request.PageSize).Take(request.PageSize) : all;
        var reply = new ComplaintListReply { TotalCount = all.Count };
        reply.Data.AddRange(page.Select(complaint => new ComplaintModel
        {
            ComplaintId = complaint.ComplaintId, Title = complaint.Title, Priority = complaint.Priority, Status = complaint.Status,
            Description = complaint.Description, ComplainDate = complaint.ComplainDate, BuildingIdWeb = complaint.BuildingId,
            UnitId = complaint.UnitId, UserId = complaint.UserId,
            Files = { complaint.Files.Select(file => new ComplaintDocsModel { DocumentId = file.DocumentId, DocumentName = file.DocumentName }) },
        }));
        return Task.FromResult(reply);
    }

    public override Task<ComplaintDocsModel> GetDocumentByIdGrpc(DocumentRequest request, ServerCallContext context)
        => Task.FromResult(Complaints.Values.SelectMany(complaint => complaint.Files).FirstOrDefault(file => file.DocumentId == request.Id)
            ?? new ComplaintDocsModel { Msg = "The document does not exist." });

    public override Task<ComplaintRequest> DeleteComplaint(ComplaintRequest request, ServerCallContext context)
        => Task.FromResult(Complaints.TryRemove(request.ComplaintId, out var complaint)
            ? new ComplaintRequest { Msg = $"Complaint {complaint.Title} deleted.", Status = "success" }
            : new ComplaintRequest { Msg = "The complaint does not exist.", Status = "danger" });
}
