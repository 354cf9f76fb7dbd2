// Stand-in for the document-banner back-end service: banners and their uploaded documents in memory, per company.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Protos;

namespace RMS.Stubs.Services;

public class DocBannerService : DocBanner.DocBannerBase
{
    private static System.Collections.Concurrent.ConcurrentDictionary<string, DocBannerRequest> Banners => Store.Table<DocBannerRequest>();

    private static DocBannerRequest Reply(DocBannerRequest request, string msg)
    {
        var reply = request.Clone();
        reply.Files.Clear();
        reply.Msg = msg;
        return reply;
    }

    private static DocBannerRequest Refused(DocBannerRequest request, string msg)
    {
        var reply = Reply(request, msg);
        reply.Status = "danger";
        return reply;
    }

    public override Task<DocBannerRequest> GetDocBannerById(DocBannerRequest request, ServerCallContext context)
    {
        if (!Banners.TryGetValue(request.DocBannerId, out var banner) || banner.CompanyId != request.CompanyId)
            return Task.FromResult(new DocBannerRequest { Msg = "The document banner does not exist.", Status = "danger" });
        var reply = Reply(banner, "All data populated!!");
        reply.IsUpdate = true;
        reply.DocumentReference = banner.Files.FirstOrDefault()?.DocumentReference ?? "";
        return Task.FromResult(reply);
    }

    // A new banner needs a document; new documents of an existing banner take the place of its old ones.
    public override Task<DocBannerRequest> DocBannerAddUpdateGrpc(DocBannerRequest request, ServerCallContext context)
    {
        var files = request.Files.Where(file => file.Base64Document != "").ToList();
        var isNew = Store.IsNone(request.DocBannerId);
        DocBannerRequest stored = null;
        if (isNew && files.Count == 0)
            return Task.FromResult(Refused(request, "Choose a document for the banner."));
        if (!isNew && !Banners.TryGetValue(request.DocBannerId, out stored))
            return Task.FromResult(Refused(request, "The document banner does not exist."));

        var banner = request.Clone();
        banner.Files.Clear();
        banner.Msg = "";
        banner.DocBannerId = isNew ? Guid.NewGuid().ToString() : request.DocBannerId;
        banner.CreatedAt = isNew ? Timestamp.FromDateTime(DateTime.UtcNow) : stored.CreatedAt;
        banner.CreatedBy = isNew ? request.CreatedBy : stored.CreatedBy;
        banner.UpdatedAt = Timestamp.FromDateTime(DateTime.UtcNow);
        if (files.Count == 0)
            banner.Files.AddRange(stored.Files);
        foreach (var file in files)
        {
            var doc = file.Clone();
            doc.DocumentId = Guid.NewGuid().ToString();
            doc.Base64Document = Store.DataUri(file.DocumentName, file.Base64Document);
            banner.Files.Add(doc);
        }
        Banners[banner.DocBannerId] = banner;
        return Task.FromResult(Reply(banner, "DocBanner Add/Update Successfully!!"));
    }

    // One row per banner (its first document), newest first.
    public override Task<DocBannerListReply> DocBannerListGrpc(DocBannerListRequest request, ServerCallContext context)
        => Task.FromResult(new DocBannerListReply
        {
            Data =
            {
                Banners.Values.Where(banner => banner.CompanyId == request.CompanyId).OrderByDescending(banner => banner.CreatedAt)
                    .Select(banner => new DocBannerModel
                    {
                        DocBannerId = banner.DocBannerId, DocumentId = banner.Files[0].DocumentId,
                        DocumentName = banner.Files[0].DocumentName, Status = banner.Status, CreatedAt = banner.CreatedAt,
                    }),
            },
        });

    public override Task<DocBannerDocsModel> GetDocumentByIdGrpc(DocumentRequest request, ServerCallContext context)
        => Task.FromResult(Banners.Values.SelectMany(banner => banner.Files).FirstOrDefault(file => file.DocumentId == request.Id)
            ?? new DocBannerDocsModel { Msg = "The document does not exist." });

    public override Task<DocBannerRequest> DeleteDocBanner(DocBannerRequest request, ServerCallContext context)
        => Task.FromResult(Banners.TryRemove(request.DocBannerId, out _)
            ? new DocBannerRequest { Msg = "Document banner deleted.", Status = "success" }
            : new DocBannerRequest { Msg = "The document banner does not exist.", Status = "danger" });
}
