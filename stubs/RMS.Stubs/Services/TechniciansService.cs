// Stand-in for the technicians back end: the users a technician can be (the stub's user store) and the technicians
// with their uploaded documents, kept in memory. A stored TechnicianRequest holds the record's JSON, its documents,
// and in FromDate the time it was added.
using System.Text.Json;
using System.Text.Json.Nodes;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility;

namespace RMS.Stubs.Services;

public class TechnicianUsersService : UserManager.UserManagerBase
{
    public override Task<UserListReply> GetUsersList(UserRequest request, ServerCallContext context) =>
        Task.FromResult(new UserListReply
        {
            UserList = JsonSerializer.Serialize(AuthUsers.Table.Values.OrderBy(user => user.UserName).Select(user => new { user.Id, user.UserName }))
        });
}

public class TechniciansService : TechnicianManager.TechnicianManagerBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, TechnicianRequest> Technicians = Store.Table<TechnicianRequest>();

    private static TechnicianReply Fail(string message) =>
        new() { ResponseCode = 400, Error = JsonSerializer.Serialize(new { ErrMessage = message }), JsonTechDocs = "[]" };

    private static JsonObject Record(TechnicianRequest technician) => JsonNode.Parse(technician.Technician).AsObject();

    private static string Text(JsonObject record, string name) => record[name]?.GetValue<object>()?.ToString() ?? "";

    // The record as the pages read it: the list's Technician names the user UserId, the form's TechnicianUserId.
    private static JsonObject Output(TechnicianRequest technician)
    {
        var record = Record(technician);
        record["UserId"] = record["TechnicianUserId"]?.DeepClone();
        return record;
    }

    private static TechnicianRequest Find(string id) => Technicians.GetValueOrDefault(id ?? "");

    public override Task<TechnicianReply> GetTechnicianDetail(TechnicianRequest request, ServerCallContext context) =>
        Task.FromResult(Find(request.TechnicianId) is { } technician
            ? new TechnicianReply { ResponseCode = 200, Technician = Output(technician).ToJsonString() } : Fail("The technician does not exist."));

    // The record's own TechnicianId tells an edit (a known id) from a new technician (the empty id).
    public override Task<TechnicianReply> CreateOrUpdateTechnician(TechnicianRequest request, ServerCallContext context)
    {
        var record = JsonNode.Parse(request.Technician).AsObject();
        var id = Text(record, "TechnicianId");
        var stored = Find(id);
        if (Guid.Parse(id) != Guid.Empty && stored == null)
            return Task.FromResult(Fail("The technician does not exist."));
        if (string.IsNullOrWhiteSpace(Text(record, "Name")))
            return Task.FromResult(Fail("The name is required."));
        if (record["Score"]?.GetValue<int>() is < 0 or > 10)
            return Task.FromResult(Fail("The score must be between 0 and 10."));
        var userId = Text(record, "TechnicianUserId");
        if (userId != "" && !AuthUsers.Table.ContainsKey(userId))
            return Task.FromResult(Fail("The user does not exist."));
        if (request.TechDocs.Any(doc => doc.TechDoc.IsEmpty))
            return Task.FromResult(Fail("A document is empty."));

        var technician = stored ?? new TechnicianRequest { TechnicianId = Guid.NewGuid().ToString(), FromDate = Timestamp.FromDateTime(DateTime.UtcNow) };
        record["TechnicianId"] = technician.TechnicianId;
        technician.Technician = record.ToJsonString();
        technician.TechDocs.AddRange(request.TechDocs.Select(doc => new TechnicianDocsModel { TechnicianDocId = Guid.NewGuid().ToString(), TechDoc = doc.TechDoc }));
        Technicians[technician.TechnicianId] = technician;
        return Task.FromResult(new TechnicianReply { ResponseCode = 200, Technician = Output(technician).ToJsonString() });
    }

    // Filters by the date added and by those fields of the filter that hold a value (a user, a priority other than
    // None, a status other than the default Pending or All).
    public override Task<TechnicianReply> GetTechniciansList(TechnicianRequest request, ServerCallContext context)
    {
        var filter = JsonNode.Parse(request.Technician).AsObject();
        var userId = Text(filter, "TechnicianUserId");
        var priority = filter["Priorities"]?.GetValue<int>() ?? 0;
        var status = filter["Status"]?.GetValue<int>() ?? 0;
        var list = Technicians.Values.Where(technician =>
        {
            var record = Record(technician);
            var added = technician.FromDate.ToDateTime();
            return (request.FromDate == null || added >= request.FromDate.ToDateTime())
                && (request.ToDate == null || added < request.ToDate.ToDateTime().AddDays(1))
                && (userId == "" || Text(record, "TechnicianUserId") == userId)
                && (priority == 0 || record["Priorities"]?.GetValue<int>() == priority)
                && (status <= 0 || record["Status"]?.GetValue<int>() == status);
        }).OrderBy(technician => Text(Record(technician), "Name")).Select(Output);
        return Task.FromResult(new TechnicianReply { ResponseCode = 200, TechnicianList = new JsonArray(list.ToArray()).ToJsonString() });
    }

    public override Task<TechnicianReply> DeleteTechnician(TechnicianRequest request, ServerCallContext context) =>
        Task.FromResult(Technicians.TryRemove(request.TechnicianId, out _) ? new TechnicianReply { ResponseCode = 200 } : Fail("The technician does not exist."));

    // The ids of a technician's documents (none for an unknown technician).
    public override Task<TechnicianReply> GetTechnicianDocument(TechnicianRequest request, ServerCallContext context) =>
        Task.FromResult(new TechnicianReply
        {
            ResponseCode = 200,
            JsonTechDocs = JsonSerializer.Serialize(Find(request.TechnicianId)?.TechDocs.Select(doc => new { doc.TechnicianDocId }) ?? Enumerable.Empty<object>())
        });

    private static (TechnicianRequest Technician, TechnicianDocsModel Doc) FindDoc(string docId) =>
        Technicians.Values.SelectMany(technician => technician.TechDocs.Select(doc => (technician, doc))).FirstOrDefault(pair => pair.doc.TechnicianDocId == docId);

    public override Task<TechnicianReply> DeleteTechnicianDocument(TechnicianRequest request, ServerCallContext context)
    {
        var (technician, doc) = FindDoc(request.TechnicianDocId);
        if (doc == null)
            return Task.FromResult(Fail("The document does not exist."));
        technician.TechDocs.Remove(doc);
        return Task.FromResult(new TechnicianReply { ResponseCode = 200 });
    }

    public override Task<TechnicianReply> GetTechnicianDocumentDetail(TechnicianRequest request, ServerCallContext context) =>
        Task.FromResult(FindDoc(request.TechnicianDocId).Doc is { } doc
            ? new TechnicianReply { ResponseCode = 200, TechDoc = doc.TechDoc } : Fail("The document does not exist."));
}
