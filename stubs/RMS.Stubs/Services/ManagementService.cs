// Stand-in for the management back-end service: management records and their documents in memory, keyed by m_id.
using Grpc.Core;
using RMS.Utility.Models.Inquiry;

namespace RMS.Stubs.Services;

public class ManagementService : Management.ManagementBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, ManagementRequest> Managements = Store.Table<ManagementRequest>();

    private static ManagementRequest Find(string id) => Managements.TryGetValue(id, out var management) ? management
        : throw new RpcException(new Status(StatusCode.NotFound, "The management record does not exist."));

    public override Task<ManagementRequest> GetManagementById(GetDocumentByIdRequest request, ServerCallContext context) =>
        Task.FromResult(Find(request.Id));

    public override Task<ActionReply> CreateorEditManagement(ManagementRequest request, ServerCallContext context)
    {
        // A request that carries nothing but the id deletes that record.
        if (request.Equals(new ManagementRequest { MId = request.MId }))
            return Task.FromResult(new ActionReply { Failure = !Managements.TryRemove(request.MId, out _) });
        var isNew = Store.IsNone(request.MId);
        if (string.IsNullOrWhiteSpace(request.CommitteeName) || !isNew && !Managements.ContainsKey(request.MId))
            return Task.FromResult(new ActionReply { Failure = true });
        var management = request.Clone();
        if (isNew)
            management.MId = Guid.NewGuid().ToString();
        else if (management.ImageDocuments.Count == 0)
            management.ImageDocuments.Add(Managements[management.MId].ImageDocuments);
        Managements[management.MId] = management;
        return Task.FromResult(new ActionReply());
    }

    public override Task<ManagementListReply> GetListManagementFilter(GetListManagementFilterRequest request, ServerCallContext context) =>
        Task.FromResult(new ManagementListReply
        {
            ManagementsList =
            {
                Managements.Values.Where(m => string.IsNullOrEmpty(request.SearchItem) || m.CommitteeName.Contains(request.SearchItem, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(m => m.CommitteeName).Select(m => { var listed = m.Clone(); listed.ImageDocuments.Clear(); return listed; })
            }
        });

    public override Task<DocumentsReply> GetDocumentById(GetDocumentByIdRequest request, ServerCallContext context) =>
        Task.FromResult(new DocumentsReply { Documents = { Find(request.Id).ImageDocuments.Select(doc => doc.DocData.ToBase64()) } });
}
