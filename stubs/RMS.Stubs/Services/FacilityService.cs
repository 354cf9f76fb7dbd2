// Stand-in for the facility back end: facilities and their bookings in memory, keyed by their ids.
using System.Collections.Concurrent;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Protos;
using BookingStatus = RMS.Utility.Protos.Status;

namespace RMS.Stubs.Services;

public class FacilityService : Facility.FacilityBase
{
    private static readonly ConcurrentDictionary<string, FacilityRequest> Facilities = Store.Table<FacilityRequest>();
    private static readonly ConcurrentDictionary<string, FacilityBookingModel> Bookings = Store.Table<FacilityBookingModel>();
    private static int lastAppNumber;

    public FacilityService() => FacilitySeed.Ensure();

    // A booking belongs to the company of its facility.
    public static string CompanyOf(FacilityBookingModel booking) =>
        Facilities.TryGetValue(booking.FacilityId, out var facility) ? facility.CompanyId : "";

    private static FacilityRequest Answer(FacilityRequest request, string msg, bool ok)
    {
        var reply = request.Clone();
        (reply.Msg, reply.Status) = (msg, ok ? "True" : "False");
        return reply;
    }

    private static FacilityListReply ListOf(IEnumerable<FacilityRequest> facilities) => new()
    {
        Data =
        {
            facilities.OrderBy(f => f.FacilityType).Select(f => new FacilityModel
            {
                FacilityIdWeb = f.FacilityId, FacilityType = f.FacilityType, CompanyIdWeb = f.CompanyId, Payment = f.Payment,
                Description = f.Description, Status = f.Status, CreatedBy = f.CreatedBy, FromDateTime = f.FromDateTime,
                ToDateTime = f.ToDateTime, CreatedAt = f.CreatedAt, UpdatedBy = f.UpdatedBy, UpdatedAt = f.UpdatedAt, IsDeleted = f.IsDeleted,
            })
        }
    };

    public override Task<FacilityListReply> GetFacilityList(EmptyRequest request, ServerCallContext context) =>
        Task.FromResult(ListOf(Facilities.Values));

    public override Task<FacilityListReply> FacilityListGrpc(FacilityListRequest request, ServerCallContext context) =>
        Task.FromResult(ListOf(Facilities.Values.Where(f => f.CompanyId == request.CompanyId)));

    public override Task<FacilityRequest> GetFacilityById(FacilityRequest request, ServerCallContext context)
    {
        if (!Facilities.TryGetValue(request.FacilityId, out var facility))
            return Task.FromResult(Answer(request, "Facility not found.", false));
        var reply = facility.Clone();
        (reply.Msg, reply.IsUpdate, reply.IsView) = ("All data populated!!", true, false);
        return Task.FromResult(reply);
    }

    // A facility type is required and unique within its company; an empty id adds, a known id replaces.
    public override Task<FacilityRequest> FacilityAddUpdateGrpc(FacilityRequest request, ServerCallContext context)
    {
        var type = request.FacilityType.Trim();
        var isNew = Store.IsNone(request.FacilityId);
        Facilities.TryGetValue(request.FacilityId, out var old);
        if (type == "")
            return Task.FromResult(Answer(request, "Facility type is required.", false));
        if (!isNew && old == null)
            return Task.FromResult(Answer(request, "Facility not found.", false));
        if (Facilities.Values.Any(f => f.CompanyId == request.CompanyId && f.FacilityId != request.FacilityId
                && string.Equals(f.FacilityType, type, StringComparison.OrdinalIgnoreCase)))
            return Task.FromResult(Answer(request, $"A facility {type} already exists.", false));

        var facility = request.Clone();
        var now = Timestamp.FromDateTime(DateTime.UtcNow);
        facility.FacilityId = isNew ? Guid.NewGuid().ToString() : request.FacilityId;
        (facility.FacilityType, facility.Msg, facility.UpdatedAt) = (type, "", now);
        (facility.CreatedBy, facility.CreatedAt) = isNew ? (request.CreatedBy, now) : (old.CreatedBy, old.CreatedAt);
        Facilities[facility.FacilityId] = facility;
        return Task.FromResult(Answer(facility, "FacilityAdd/Update Successfully!!", true));
    }

    // Deleting a facility deletes its bookings.
    public override Task<FacilityRequest> DeleteFacility(FacilityRequest request, ServerCallContext context)
    {
        if (!Facilities.TryRemove(request.FacilityId, out var facility))
            return Task.FromResult(Answer(request, "Facility not found.", false));
        foreach (var booking in Bookings.Values.Where(b => b.FacilityId == facility.FacilityId))
            Bookings.TryRemove(booking.FacilityBookingId, out _);
        return Task.FromResult(Answer(request, $"Facility {facility.FacilityType} deleted.", true));
    }

    // The company's bookings; by filter also within the dates (either may be unset), of a facility and a user, and in a status group.
    public override Task<FacilityBookingListReply> FacilityBookingListGrpc(FacilityBookingListRequest request, ServerCallContext context)
    {
        var from = request.FromDate?.ToDateTime() ?? DateTime.MinValue;
        var to = request.ToDate?.ToDateTime() ?? DateTime.MinValue;
        var bookings = Bookings.Values.Where(b => CompanyOf(b) == request.CompanyId);
        if (request.ByFilter)
            bookings = bookings.Where(b => (from == DateTime.MinValue || b.BookingDate.ToDateTime() >= from.Date)
                && (to == DateTime.MinValue || b.BookingDate.ToDateTime() < to.Date.AddDays(1))
                && (Store.IsNone(request.FacilityId) || b.FacilityId == request.FacilityId)
                && (Store.IsNone(request.UserId) || b.UserId == request.UserId)
                && request.ListStatus switch
                {
                    StatusModel.Active => b.Status is not (BookingStatus.Rejected or BookingStatus.Cancelled),
                    StatusModel.Rejected => b.Status == BookingStatus.Rejected,
                    StatusModel.Cancelled => b.Status == BookingStatus.Cancelled,
                    _ => true,
                });
        var reply = new FacilityBookingListReply();
        foreach (var booking in bookings.OrderBy(b => b.BookingDate.Seconds))
        {
            var item = booking.Clone();
            item.UserName = AuthUsers.Table.TryGetValue(booking.UserId, out var user) ? user.UserName : "";
            var record = Store.Table<RMS.Utility.Common.UserData>().TryGetValue(booking.UserId, out var data) ? data.Details : null;
            (item.FirstName, item.LastName) = (record?.FirstName ?? "", record?.FamilyName ?? "");
            reply.Data.Add(item);
        }
        reply.Msg = reply.Data.Count == 0 ? "No facility bookings found." : "";
        return Task.FromResult(reply);
    }

    // A request without a booking id books a known facility, pending, for its sender; one with a status sets
    // the booking's status; one without deletes the booking.
    public override Task<FacilityBookingRequest> FacilityBookingGrpc(FacilityBookingRequest request, ServerCallContext context)
    {
        var reply = request.Clone();
        if (Store.IsNone(request.FacilityBookingId))
        {
            reply.Msg = "Facility not found.";
            if (!Facilities.ContainsKey(request.FacilityId))
                return Task.FromResult(reply);
            var added = new FacilityBookingModel
            {
                FacilityBookingId = Guid.NewGuid().ToString(), AppNumber = $"FB-{Interlocked.Increment(ref lastAppNumber):D4}", FacilityId = request.FacilityId,
                UserId = request.UpdatedBy, Status = BookingStatus.Pending, BookingDate = request.BookingDate,
            };
            Bookings[added.FacilityBookingId] = added;
            (reply.FacilityBookingId, reply.Status, reply.Msg) = (added.FacilityBookingId, added.Status, $"Booking {added.AppNumber} is made.");
            return Task.FromResult(reply);
        }
        if (!Bookings.TryGetValue(request.FacilityBookingId, out var booking))
            reply.Msg = "Facility booking not found.";
        else if (!request.HasStatus)
            reply.Msg = Bookings.TryRemove(booking.FacilityBookingId, out _) ? $"Booking {booking.AppNumber} deleted." : "Facility booking not found.";
        else if (request.Status == BookingStatus.All)
            reply.Msg = "Select a booking status.";
        else
        {
            var updated = booking.Clone();
            updated.Status = request.Status;
            Bookings[booking.FacilityBookingId] = updated;
            reply.Msg = $"Booking {booking.AppNumber} is now {request.Status}.";
        }
        return Task.FromResult(reply);
    }
}

// The stand-in starts with one facility of the seeded company, for FacilityBooking/Add to book.
public static class FacilitySeed
{
    public const string FacilityId = "5b1e7a3c-2d4f-4c6b-8e9a-0f1d2c3b4a51";

    static FacilitySeed()
    {
        var now = Timestamp.FromDateTime(DateTime.UtcNow);
        Store.Table<FacilityRequest>()[FacilityId] = new FacilityRequest
        {
            FacilityId = FacilityId, FacilityType = "Party hall", Payment = "50.00", Description = "Ground floor hall", Status = "Active",
            CompanyId = AuthUsers.CompanyId, CreatedBy = AuthUsers.AdminId, CreatedAt = now, UpdatedAt = now, FromDateTime = now, ToDateTime = now,
        };
    }

    public static void Ensure() { }
}
