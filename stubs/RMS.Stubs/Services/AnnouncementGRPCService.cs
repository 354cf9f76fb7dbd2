// Stand-in for the announcement back-end service: announcements and their uploaded documents in memory.
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Models.Enum;

namespace RMS.Stubs.Services;

public class AnnouncementGRPCService : AnnouncementGRPC.AnnouncementGRPCBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, AnnouncementRequest> Announcements = Store.Table<AnnouncementRequest>();
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, AnnouncementDoc> Docs = Store.Table<AnnouncementDoc>();

    private static AnnouncementResponse Reply(bool success, string message, string path = "") =>
        new() { Success = success ? "Y" : "N", Message = message, Path = path };

    public override Task<AnnouncementResponse> UploadImage(AnnouncementRequest request, ServerCallContext context)
    {
        if (request.ImageData.IsEmpty)
            return Task.FromResult(Reply(false, "The document is empty."));
        var doc = new AnnouncementDoc { Path = "announcements/" + Guid.NewGuid() + "/" + Path.GetFileName(request.FileName), FileName = request.FileName, Data = request.ImageData };
        Docs[doc.Path] = doc;
        return Task.FromResult(Reply(true, "Document uploaded.", doc.Path));
    }

    public override Task<AnnouncementResponse> AddAnnouncementDetails(AnnouncementRequest request, ServerCallContext context)
    {
        if (string.IsNullOrWhiteSpace(request.Title))
            throw new RpcException(new Grpc.Core.Status(StatusCode.InvalidArgument, "Title is required."));
        if (string.IsNullOrWhiteSpace(request.Description))
            throw new RpcException(new Grpc.Core.Status(StatusCode.InvalidArgument, "Description is required."));
        var announcement = request.Clone();
        announcement.Id = Guid.NewGuid().ToString();
        announcement.ImageData = ByteString.Empty;
        Announcements[announcement.Id] = announcement;
        return Task.FromResult(Reply(true, "Announcement saved."));
    }

    public override Task<AnnouncementsList> GetAnnouncementCommonlist(Empty request, ServerCallContext context) =>
        Task.FromResult(new AnnouncementsList { Announcements = { Announcements.Values.Where(a => a.IsActive).OrderBy(a => a.Title) } });

    public override Task<AnnouncementDocsModel> GetDocumentsByAnnouncementId(AnnouncementRequest request, ServerCallContext context)
    {
        var model = new AnnouncementDocsModel { AnnouncementId = request.Id };
        if (Announcements.TryGetValue(request.Id, out var announcement))
        {
            model.Title = announcement.Title ?? "";
            model.Docs.AddRange(announcement.DocsUpload.Select(path => Docs.GetValueOrDefault(path)).Where(doc => doc != null));
        }
        return Task.FromResult(model);
    }

    public override Task<AnnouncementResponse> DeleteAnnouncementDetails(AnnouncementRequest request, ServerCallContext context)
    {
        if (!Announcements.TryRemove(request.Id, out var announcement))
            return Task.FromResult(Reply(false, "Announcement not found."));
        foreach (var path in announcement.DocsUpload)
            Docs.TryRemove(path, out _);
        return Task.FromResult(Reply(true, "Announcement deleted."));
    }
}
