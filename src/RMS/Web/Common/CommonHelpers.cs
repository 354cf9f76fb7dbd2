// Helpers of the user, unit and visitor pages: the signed-in user's residence, alert types, list and proto conversions.
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility.Models;

namespace RMS.Utility.Common
{
    // The signed-in user's place in the residences; no residence chosen yet means the empty ids.
    // Read from the session's sign-in token, which carries the role but no residence or building.
    public class UserLogin
    {
        /// <summary>
        /// Nullable, yet a new UserLogin starts at Guid.Empty rather than null; the conversion from
        /// TokenVM leaves both ids at that start value.
        /// </summary>
        public Guid? ResidenceId { get; set; } = Guid.Empty;
        public Guid? BuildingId { get; set; } = Guid.Empty;
        public string Role { get; set; }

        /// <summary>
        /// Only UserRole is copied, and it is read straight off the token, so converting a null
        /// TokenVM throws NullReferenceException.
        /// </summary>
        public static implicit operator UserLogin(TokenVM token) => new() { Role = token.UserRole };
    }

    // Bootstrap alert types the pages hand on with a message.
    public enum AlertType { success, danger, warning, info }

    /// <summary>
    /// Flat form of a ResidenceRequest made by ToResidenceRequestViewModel: the request id, the ids
    /// of the header's residences and the ids of its ResidenceWorks.
    /// </summary>
    public class ResidenceRequestVM
    {
        public string Id { get; set; }
        public List<string> ResidenceIds { get; set; }
        public List<string> BuildingIds { get; set; }
    }

    /// <summary>
    /// One residence and building pair from ToProtoFrameworkResidenceSummaryList, holding every
    /// parking unit reported for that pair.
    /// </summary>
    public class ResidenceSummaryVM
    {
        public string ResidenceId { get; set; }
        public string BuildingId { get; set; }
        public List<UnitParking> Units { get; set; }
    }

    public class ResidenceSummaryListVM
    {
        public List<ResidenceSummaryVM> Residences { get; set; }
    }

    public static class CommonExtensions
    {
        // Items are read through the named properties; plain values (strings) stand for themselves.
        public static List<SelectListItem> ToSelectOptionList<T>(this IEnumerable<T> items, string valueField, string textField)
            => items.Select(item => new SelectListItem(Field(item, textField), Field(item, valueField))).ToList();

        /// <summary>
        /// Reflection looks up a public property by name; when there is none (a string item, or the
        /// name "") or its value is null, the item itself is used, and a null item gives null. For
        /// example "Male" with name "" gives "Male". The SelectListItem constructor takes the text
        /// first and the value second.
        /// </summary>
        private static string Field(object item, string name)
            => (item?.GetType().GetProperty(name)?.GetValue(item) ?? item)?.ToString();

        /// <summary>
        /// The value it is called on is ignored: it returns every member of T, ordered by
        /// underlying value, so AlertType.info.ToEnumerable() yields success, danger, warning,
        /// info.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this T value) where T : struct, System.Enum => System.Enum.GetValues<T>();

        /// <summary>
        /// string.Join turns null elements into empty text, and an empty sequence gives "".
        /// </summary>
        public static string ToStrWithSeparator(this IEnumerable<string> items, string separator = ", ") => string.Join(separator, items);

        // Blank form fields bind as null, which a repeated field cannot hold.
        public static RepeatedField<T> ToRepeatedField<T>(this IEnumerable<T> items) => new() { (items ?? Enumerable.Empty<T>()).Where(item => item != null) };

        /// <summary>
        /// Timestamp.FromDateTime accepts only Utc kinds. SpecifyKind relabels the value without
        /// moving the clock, so a local 10:00 is sent as 10:00 UTC.
        /// </summary>
        private static Timestamp ToTimestamp(DateTime date) => Timestamp.FromDateTime(DateTime.SpecifyKind(date, DateTimeKind.Utc));

        /// <summary>
        /// Fills the five drop-downs on the instance passed in and returns that same instance for
        /// chaining. The empty field names make each string both its text and its value.
        /// </summary>
        public static UserVM WithChoices(this UserVM user, IEnumerable<string> roles)
        {
            // A null roles sequence makes Select throw ArgumentNullException.
            user.RoleList = roles.ToSelectOptionList("", "");
            user.GenderList = new[] { "Male", "Female" }.ToSelectOptionList("", "");
            user.CountryList = new[] { "United Arab Emirates", "Mexico", "Spain", "India" }.ToSelectOptionList("", "");
            user.WalletCurrencyList = new[] { "AED", "MXN", "EUR", "USD" }.ToSelectOptionList("", "");
            user.MemberGroupList = new[] { "Propietario", "Inquilino", "Renta" }.ToSelectOptionList("", "");
            return user;
        }

        /// <summary>
        /// Protobuf string setters reject null, hence every ?? "". The role name is parsed
        /// case-sensitively, numeric text included; null or an unknown name gives Arnull. A null
        /// ResidenceId is sent as the empty Guid's text.
        /// </summary>
        public static UserRequest ToUserRequestProto(this UserVM user) => new()
        {
            ResidenceId = (user.ResidenceId ?? Guid.Empty).ToString(),
            FirstName = user.FirstName ?? "",
            MiddleName = user.MiddleName ?? "",
            FamilyName = user.FamilyName ?? "",
            DateOfBirth = user.DateOfBirth ?? "",
            PlaceOfBirth = user.PlaceOfBirth ?? "",
            Nationality = user.Nationality ?? "",
            Gender = user.Gender ?? "",
            Email = user.Email ?? "",
            Mobile = user.Mobile ?? "",
            Active = user.Active ?? "",
            Country = user.Country ?? "",
            District = user.District ?? "",
            Address = user.Address ?? "",
            Password = user.AccountPassword ?? "",
            AccountRole = System.Enum.TryParse(user.Role, out AccountRole role) ? role : AccountRole.Arnull,
            WalletCurrency = user.WalletCurrency ?? "",
            WalletBalance = user.WalletBalance ?? "",
            CustomerType = user.CustomerType ?? "",
        };

        /// <summary>
        /// Each user becomes an image-link row: Parameter takes the id, Value the creation time and
        /// UserType the role's enum name. BaseURL is left empty.
        /// </summary>
        public static List<UserVM> ToFrameWorkUserVMList(this UsersList users) => users.AllUsers.Select(user => new UserVM
        {
            BaseURL = "",
            Parameter = user.Id,
            Value = user.Created.ToDateTime(),
            UserName = user.UserName,
            Email = user.Email,
            UserType = user.AccountRole.ToString(),
        }).ToList();

        /// <summary>
        /// Both dates pass through ToTimestamp. An unset building becomes "", and an empty Guid
        /// unit is sent as "" rather than as the empty Guid's text.
        /// </summary>
        public static VisitorRequestFilter ToVisitorRequestProto(this VisitorVM visitor) => new()
        {
            FromDate = ToTimestamp(visitor.FromDate),
            ToDate = ToTimestamp(visitor.ToDate),
            BuildingId = visitor.Building?.ToString() ?? "",
            UnitId = visitor.Unit == Guid.Empty ? "" : visitor.Unit.ToString(),
            ListStatus = visitor.ListStatus ?? "",
            ByFilter = visitor.ByFilter,
        };

        // The visitors become the place cards of the Visitor/List page. Its cards show their status, email and contact while
        // UserID > 0; the visitor records carry no user number, so UserID counts the visitors listed.
        public static VisitorVM ToUtilityBuildingModelsList(this VisitorsList visitors) => new()
        {
            UserID = visitors.Visitors.Count,
            UserLocations = visitors.Visitors.Select(visitor => new VisitorPlaceVM
            {
                ResidenceID = visitor.Id,
                BuildingID = visitor.BuildingId,
                BaseURL = "",
                Residence = new VisitorImageVM { Parameter = visitor.Id, Value = visitor.VisitDate?.ToDateTime() ?? DateTime.MinValue },
                ResidenceName = visitor.Name,
                ResidenceService = visitor.Status,
                ResidenceEmail = visitor.Email,
                ResidenceContact = visitor.Contact,
            }).ToList(),
        };

        /// <summary>
        /// Each string is coalesced to "" because the proto's string setters refuse null.
        /// </summary>
        public static Unit ToUnitProto(this UnitVM unit) => new()
        {
            Id = unit.Id ?? "",
            ResidenceId = unit.ResidenceId ?? "",
            BuildingId = unit.BuildingId ?? "",
            Name = unit.Name ?? "",
            Parking = unit.Parking ?? "",
            Owner = unit.Owner ?? "",
            Nature = unit.Nature ?? "",
        };

        /// <summary>
        /// No null guards are needed in this direction, since protobuf string fields read "" when
        /// unset.
        /// </summary>
        public static UnitVM ToUnitViewModel(this Unit unit) => new()
        {
            Id = unit.Id,
            ResidenceId = unit.ResidenceId,
            BuildingId = unit.BuildingId,
            Name = unit.Name,
            Parking = unit.Parking,
            Owner = unit.Owner,
            Nature = unit.Nature,
        };

        /// <summary>
        /// ResidenceHeader is a message field that may be absent; without it the residence list is
        /// empty. ResidenceWorks is a repeated field and is never null.
        /// </summary>
        public static ResidenceRequestVM ToResidenceRequestViewModel(this ResidenceRequest request) => new()
        {
            Id = request.Id,
            ResidenceIds = request.ResidenceHeader?.Residence.Select(residence => residence.Id).ToList() ?? new(),
            BuildingIds = request.ResidenceWorks.Select(building => building.Id).ToList(),
        };

        /// <summary>
        /// Units are grouped by their (ResidenceId, BuildingId) pair, and the groups keep the order
        /// in which each pair first appears. For example A(r1,b1), B(r1,b2), C(r1,b1) give (r1,b1)
        /// with A and C, then (r1,b2) with B.
        /// </summary>
        public static ResidenceSummaryListVM ToProtoFrameworkResidenceSummaryList(this ResidencesList residences) => new()
        {
            Residences = residences.GetProtoResidencesParkingsResponse
                .GroupBy(unit => (unit.ResidenceId, unit.BuildingId))
                .Select(group => new ResidenceSummaryVM { ResidenceId = group.Key.ResidenceId, BuildingId = group.Key.BuildingId, Units = group.ToList() })
                .ToList(),
        };
    }
}

namespace RMS.Web
{
    // Image addresses and call links of the precompiled User/List and Visitor/List pages:
    // {0} base address, {1} record id, {2} date, {3} name.
    public static class AppParameter
    {
        /// <summary>
        /// These are string.Format patterns. Base "", id 7, date d and name n give
        /// "/img/user/7?date=d&amp;name=n". The values are inserted as they are, with no URL
        /// encoding here.
        /// </summary>
        public const string UserImageFormat = "{0}/img/user/{1}?date={2}&name={3}";
        public const string ResidenceImageFormat = "{0}/img/visitor/{1}?date={2}&name={3}";
        public const string CallProjectVoip = "tel:";
        public const string CallProjectOfficer = "tel:";
    }
}
