// Stand-in for the inquiry back-end service: inquiries in memory, keyed by their c_id.
using Grpc.Core;
using RMS.Utility.Models.Inquiry;
using RMS.WEB;

namespace RMS.Stubs.Services;

public class InquiryService : Inquiry.InquiryBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, InquiryReply> Inquiries = Store.Table<InquiryReply>();

    public override Task<InquiryReply> GetInquiry(GetInquiryByIdRequest request, ServerCallContext context) =>
        Task.FromResult(Inquiries.TryGetValue(request.Id, out var inquiry) ? inquiry
            : throw new RpcException(new Status(StatusCode.NotFound, "The inquiry does not exist.")));

    public override Task<ActionReply> TrackingGrpcService(InquiryRequest request, ServerCallContext context)
    {
        var isNew = Store.IsNone(request.CId);
        if (string.IsNullOrWhiteSpace(request.Name) || string.IsNullOrWhiteSpace(request.Message) || !isNew && !Inquiries.ContainsKey(request.CId))
            return Task.FromResult(new ActionReply { Failure = true });
        var inquiry = isNew
            ? new InquiryReply { CId = Guid.NewGuid().ToString(), Status = "Open", RequestedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm") }
            : Inquiries[request.CId].Clone();
        inquiry.Name = request.Name;
        inquiry.Message = request.Message;
        Inquiries[inquiry.CId] = inquiry;
        return Task.FromResult(new ActionReply());
    }

    public override Task<InquirysList> GetListFilter(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(new InquirysList
        {
            Inquirys =
            {
                Inquiries.Values.Where(i => string.IsNullOrEmpty(request.Status) || string.Equals(i.Status, request.Status, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(i => i.RequestedAt).ThenBy(i => i.Name)
            }
        });

    public override Task<ActionReply> DeleteInquiry(DeleteInquiryRequest request, ServerCallContext context) =>
        Task.FromResult(new ActionReply { Failure = !Inquiries.TryRemove(request.CId, out _) });
}
