// View model of the announcement pages, its enums and the mapping from the AnnouncementGRPC / UsersGRPC messages.
using System.ComponentModel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility.Models.Enum;

namespace RMS.Utility.Models
{
    /// <summary>
    /// Holds one announcement, plus the page's drop-down options, users, listed announcements, the
    /// owner's buildings and units, the filter dates and the feedback message.
    /// </summary>
    public class AnnouncementVM
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string AnnDescription { get; set; }
        public decimal Amount { get; set; }
        public DateTime ExpiryDate { get; set; }
        public Frequency Frequency { get; set; }
        public Inform InformFor { get; set; }
        public Notice Notice { get; set; }
        // User name the announcement is meant for, or "All".
        public string AnnouncementFor { get; set; }
        public List<IFormFile> Files { get; set; }
        public Guid CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public Guid BuildingId { get; set; }
        public Guid UnitId { get; set; }
        /// <summary>
        /// MapToAnnouncementModelList sets this to the number of uploaded documents; the documents
        /// themselves are not kept.
        /// </summary>
        public int DocumentCount { get; set; }

        public IEnumerable<SelectListItem> Frequencies { get; set; }
        public IEnumerable<SelectListItem> InformFors { get; set; }
        public IEnumerable<SelectListItem> Notices { get; set; }
        /// <summary>
        /// This and the three lists below start empty so the page can enumerate them before they
        /// are filled.
        /// </summary>
        public IEnumerable<UserVM> UsersVM { get; set; } = new List<UserVM>();
        public IEnumerable<AnnouncementVM> announcementsVM { get; set; } = new List<AnnouncementVM>();
        public IEnumerable<string> OwnerBuildings { get; set; } = new List<string>();
        public IEnumerable<Guid> MyUnits { get; set; } = new List<Guid>();
        public DateTime StartFilterDate { get; set; }
        public DateTime EndFilterDate { get; set; }
        public string message { get; set; }
        public string messageStatus { get; set; }
    }
}

namespace RMS.Utility.Models.Enum
{
    /// <summary>
    /// OneTime = 0 is also the fallback when the frequency text cannot be parsed.
    /// </summary>
    public enum Frequency
    {
        [Description("One time")] OneTime = 0,
        [Description("Daily")] Daily = 1,
        [Description("Weekly")] Weekly = 2,
        [Description("Monthly")] Monthly = 3,
        [Description("Yearly")] Yearly = 4,
    }

    /// <summary>
    /// Unparsable text maps to Manager = 0.
    /// </summary>
    public enum Inform
    {
        [Description("Manager")] Manager = 0,
        [Description("Owners")] Owner = 1,
        [Description("Tenants")] Tenant = 2,
        [Description("Everyone")] Everyone = 3,
    }

    /// <summary>
    /// Unparsable text maps to General, which is value 1 and not the first member.
    /// </summary>
    public enum Notice
    {
        [Description("Important")] Important = 0,
        [Description("General")] General = 1,
        [Description("Urgent")] Urgent = 2,
    }

    public static class MapAnnouncementViewModel
    {
        private static Guid ToGuid(string value) => Guid.TryParse(value, out var id) ? id : Guid.Empty;

        /// <summary>
        /// Amount and ExpiryDate are parsed with the current culture: unparsable text gives 0 and
        /// DateTime.MinValue. The three enums accept case-sensitive names or numeric text and
        /// otherwise take their listed fallbacks.
        /// </summary>
        public static IEnumerable<AnnouncementVM> MapToAnnouncementModelList(AnnouncementsList list) =>
            list.Announcements.Select(item => new AnnouncementVM
            {
                Id = ToGuid(item.Id),
                Title = item.Title,
                AnnDescription = item.Description,
                Amount = decimal.TryParse(item.Amount, out var amount) ? amount : 0,
                ExpiryDate = DateTime.TryParse(item.ExpiryDate, out var expiry) ? expiry : DateTime.MinValue,
                Frequency = global::System.Enum.TryParse<Frequency>(item.Frequency, out var frequency) ? frequency : Frequency.OneTime,
                InformFor = global::System.Enum.TryParse<Inform>(item.InformFor, out var inform) ? inform : Inform.Manager,
                Notice = global::System.Enum.TryParse<Notice>(item.Notice, out var notice) ? notice : Notice.General,
                AnnouncementFor = item.AnnouncementFor,
                CreatedBy = ToGuid(item.CreatedBy),
                CreatedOn = item.CreatedOn,
                BuildingId = ToGuid(item.BuildingId),
                UnitId = ToGuid(item.UnitId),
                DocumentCount = item.DocsUpload.Count,
            }).ToList();
    }

    public static class MapUserViewModel
    {
        /// <summary>
        /// Only UserName and BuildingId are carried over from each user.
        /// </summary>
        public static IEnumerable<UserVM> MapToUserViewModelList(UsersList list) =>
            list.Users.Select(user => new UserVM { UserName = user.UserName, BuildingId = user.BuildingId }).ToList();
    }
}
