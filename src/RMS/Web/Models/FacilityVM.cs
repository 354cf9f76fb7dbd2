/*
 * Holds a facility as a form posts it, the booking-list filter, and the flattening of booking
 * messages into the items the list page reads. It also holds a process-wide context with an empty
 * list of preferred times, and Guid accessors over the facility message's text ids.
 */
using Google.Protobuf.Collections;
using RMS.Utility.Protos;

namespace RMS.Utility.Models
{
    // A facility as Facility/Add shows and posts it, and as the booking filter lists it.
    public class FacilityVM
    {
        public string UserRole { get; set; }
        public Guid CompanyId { get; set; }
        public Guid FacilityId { get; set; }
        public string FacilityType { get; set; }
        public string Payment { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public string Msg { get; set; }
        // Posted by the form (empty when editing: the back end keeps the creator); Add reads it unchecked.
        [global::System.ComponentModel.DataAnnotations.DisplayFormat(ConvertEmptyStringToNull = false)]
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsView { get; set; }
        public bool IsUpdate { get; set; }
    }

    // The FacilityBooking/List filter.
    public class FacilityBookingVM
    {
        public string UserRole { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public Guid FacilityId { get; set; }
        public Guid UserId { get; set; }
        /// <summary>
        /// The filter's booking status, kept in the proto's status type.
        /// </summary>
        public StatusModel ListStatus { get; set; }
        public string UpdatedBy { get; set; }
    }

    // The bookings as the FacilityBooking/List page reads them (ViewBag.PageList).
    public class FacilityBookingsList
    {
        /// <summary>
        /// Each booking becomes one flat item. A missing BookingDate gives a null dateFiled,
        /// category is always "Reservation", status is the enum's name and accountBookingId is not
        /// set. A null sequence makes Select throw.
        /// </summary>
        public FacilityBookingsList(IEnumerable<FacilityBookingModel> bookings) => Items = bookings.Select(booking => new FacilityBookingItem
        {
            id = booking.FacilityBookingId,
            appNumber = booking.AppNumber,
            dateFiled = booking.BookingDate?.ToDateTime(),
            category = "Reservation",
            firstname = booking.FirstName,
            lastname = booking.LastName,
            username = booking.UserName,
            status = booking.Status.ToString(),
        }).ToList();

        public string AppliedFilter { get; set; }
        public string Params { get; set; }
        public List<FacilityBookingItem> Items { get; set; }
    }

    public class FacilityBookingItem
    {
        public string id { get; set; }
        public string appNumber { get; set; }
        public DateTime? dateFiled { get; set; }
        public string category { get; set; }
        public string firstname { get; set; }
        public string lastname { get; set; }
        public string username { get; set; }
        public string status { get; set; }
        public string accountBookingId { get; set; }
    }

    public class PreferredTimeRequest { }

    // Values the pages share; no preferred booking times are known to this front end.
    public static class GlobalVar
    {
        /// <summary>
        /// A single static instance shared by every request, created when the type is first used.
        /// </summary>
        public static GlobalContext Context { get; } = new();
    }

    public class GlobalContext
    {
        public List<PreferredTimeRequest> PreferredTime { get; set; } = new();
    }
}

namespace RMS.Utility.Protos
{
    public partial class FacilityModel
    {
        /// <summary>
        /// Both ids are parsed from the message's text on every read; text that is not a Guid gives
        /// Guid.Empty.
        /// </summary>
        public Guid FacilityId => Guid.TryParse(FacilityIdWeb, out var id) ? id : Guid.Empty;
        public Guid CompanyId => Guid.TryParse(CompanyIdWeb, out var id) ? id : Guid.Empty;
    }
}
