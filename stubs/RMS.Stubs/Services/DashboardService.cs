// Stand-in for the dashboard back end: counts what the stub's other services hold in memory.
using Grpc.Core;
using RMS.Utility.Protos;

namespace RMS.Stubs.Services;

public class DashboardService : Dashboard.DashboardBase
{
    public DashboardService()
    {
        CommonSeed.Ensure();
        FacilitySeed.Ensure();
    }

    // Everything, or what belongs to one company; buildings and units carry no company and are counted whole.
    private static DashboardReply Count(string companyId)
    {
        bool Of(string company) => companyId == null || company == companyId;
        return new DashboardReply
        {
            Buildings = Store.Table<RMS.WEB.Helper.BuildingRequest>().Count,
            Units = Store.Table<RMS.Utility.Common.Unit>().Count,
            Users = AuthUsers.Table.Values.Count(user => Of(user.CompanyId)),
            Complaints = Store.Table<ComplaintRequest>().Values.Count(complaint => Of(complaint.CompanyId)),
            Facilities = Store.Table<FacilityRequest>().Values.Count(facility => Of(facility.CompanyId)),
            FacilityBookings = Store.Table<FacilityBookingModel>().Values.Count(booking => Of(FacilityService.CompanyOf(booking))),
            DocBanners = Store.Table<DocBannerRequest>().Values.Count(banner => Of(banner.CompanyId)),
        };
    }

    public override Task<DashboardReply> GetSuperAdmin(SuperAdminRequest request, ServerCallContext context) => Task.FromResult(Count(null));

    public override Task<DashboardReply> GetManagementAdmin(ManagementAdminRequest request, ServerCallContext context) =>
        Task.FromResult(Count(request.CompanyId));
}
