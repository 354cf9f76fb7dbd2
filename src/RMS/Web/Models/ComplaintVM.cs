using RMS.Utility.Protos;

namespace RMS.Utility.Models
{
    // A complaint as Complaint/Add shows and posts it; the list filter, paging and residents of Complaint/List;
    // the signed-in user's role and company (JWTDecryption), which the dashboard reads too.
    public class ComplaintVM
    {
        public string UserRole { get; set; }
        public Guid CompanyId { get; set; }
        public Guid ComplaintId { get; set; }
        public string Title { get; set; }
        public string Priority { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public DateTime ComplainDate { get; set; }
        public Guid BuildingId { get; set; }
        public Guid UnitId { get; set; }
        public Guid UserId { get; set; }
        public IEnumerable<BuildingModel> BuildingList { get; set; }
        public IEnumerable<UnitItem> UnitList { get; set; }
        public IEnumerable<UserModel> UserList { get; set; }
        public IFormFileCollection Files { get; set; }
        public string DocumentByte { get; set; }
        public string Msg { get; set; }
        public Guid CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsView { get; set; }
        public bool IsUpdate { get; set; }

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public Status ListStatus { get; set; }
        public List<ResidentVM> Residents { get; set; }
        public int PerPageRecord { get; set; }
        public int PageNumber { get; set; }
        public int TotalCount { get; set; }
    }

    public class ResidentVM
    {
        public string ResidenceName { get; set; }
    }

    // A building of the Complaint/List filter.
    public class BuildingListModel
    {
        public string BuildingId { get; set; }
        public string BuildingName { get; set; }
        public string CompanyId { get; set; }
        public string CityId { get; set; }
        public string CityName { get; set; }
        public string Address { get; set; }
        public int NumberOfFloors { get; set; }
        public string PostalCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public bool IsDeleted { get; set; }
        public string BuildingCode { get; set; }
    }

    // A user and a unit of the FacilityBooking/List and Complaint/List filters.
    public partial class UserVM
    {
        public string UserId { get; set; }
    }
}

namespace RMS.Utility.Protos
{
    using RMS.Utility.Models;

    // A row of Complaint/List: its building as a Guid and the filter's buildings; the last row carries
    // the page count and the residents.
    public partial class ComplaintModel
    {
        public Guid BuildingId { get; set; }
        public List<BuildingListModel> BuildingList { get; set; }
        public int PageCount { get; set; }
        public List<ResidentVM> Residents { get; set; }
    }
}
