// Stand-in for the service-provider back-end service: providers in memory, keyed by their s_id.
using Grpc.Core;
using RMS.Utility.Models.Inquiry;

namespace RMS.Stubs.Services;

public class ServiceProviderService : RMS.Utility.Models.Inquiry.ServiceProvider.ServiceProviderBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, SerProviderRequest> Providers = Store.Table<SerProviderRequest>();

    public override Task<SerProviderRequest> GetDocumentById(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(Providers.TryGetValue(request.SearchItem ?? "", out var provider) ? provider
            : throw new RpcException(new Status(StatusCode.NotFound, "The service provider does not exist.")));

    public override Task<ActionReply> CreateorEditProvider(SerProviderRequest request, ServerCallContext context)
    {
        // A request that carries nothing but the id deletes that provider.
        if (request.Equals(new SerProviderRequest { SId = request.SId }))
            return Task.FromResult(new ActionReply { Failure = !Providers.TryRemove(request.SId, out _) });
        var isNew = Store.IsNone(request.SId);
        if (string.IsNullOrWhiteSpace(request.Name) || string.IsNullOrWhiteSpace(request.ServiceType) || !isNew && !Providers.ContainsKey(request.SId))
            return Task.FromResult(new ActionReply { Failure = true });
        var provider = request.Clone();
        if (isNew)
            provider.SId = Guid.NewGuid().ToString();
        Providers[provider.SId] = provider;
        return Task.FromResult(new ActionReply());
    }

    public override Task<SerProvidersReply> GetListFilter(GetListFilterRequest request, ServerCallContext context) =>
        Task.FromResult(new SerProvidersReply
        {
            Providers =
            {
                Providers.Values.Where(p => string.IsNullOrEmpty(request.SearchItem)
                        || string.Equals(p.Status, request.SearchItem, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(p.ServiceType, request.SearchItem, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.Name)
            }
        });
}
