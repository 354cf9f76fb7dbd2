// Stand-in for the slots back end: the facilities to choose from (those the facility service stores) and the
// weekly slots of a facility, kept in memory as the JSON the web sends.
using System.Text.Json;
using System.Text.Json.Nodes;
using Grpc.Core;
using RMS.Utility;

namespace RMS.Stubs.Services;

public class FacilitiesService : FacilityManager.FacilityManagerBase
{
    public static IEnumerable<RMS.Utility.Protos.FacilityRequest> Facilities =>
        Store.Table<RMS.Utility.Protos.FacilityRequest>().Values.Where(facility => !facility.IsDeleted && Guid.TryParse(facility.FacilityId, out _));

    public override Task<FacilityListReply> GetFacilitiesList(FacilityRequest request, ServerCallContext context) =>
        Task.FromResult(new FacilityListReply
        {
            FacilityList = JsonSerializer.Serialize(Facilities.OrderBy(facility => facility.FacilityType)
                .Select(facility => new { FacilityId = facility.FacilityId, FacilityName = facility.FacilityType }))
        });
}

public class SlotsService : SlotsManager.SlotsManagerBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, SlotRequest> Slots = Store.Table<SlotRequest>();
    private static readonly (string Key, string Name)[] Days =
        { ("Mon", "Monday"), ("Tue", "Tuesday"), ("Wed", "Wednesday"), ("Thu", "Thursday"), ("Fri", "Friday"), ("Sat", "Saturday"), ("Sun", "Sunday") };

    private static SlotReply Fail(string message) =>
        new() { ResponseCode = 400, Error = JsonSerializer.Serialize(new { ErrMessage = message }) };

    private static TimeSpan Time(JsonNode day, string name) => TimeSpan.Parse(day?[name]?.GetValue<string>() ?? "00:00:00");

    public override Task<SlotReply> GetSlotDetail(SlotRequest request, ServerCallContext context) =>
        Task.FromResult(Slots.TryGetValue(request.SlotId, out var slot)
            ? new SlotReply { ResponseCode = 200, Slot = slot.Slot } : Fail("The slot does not exist."));

    // A new slot (no id) gets an id; a facility has one set of slots; an open day closes after it opens.
    public override Task<SlotReply> CreateOrUpdateSlot(SlotRequest request, ServerCallContext context)
    {
        var slot = JsonNode.Parse(request.Slot).AsObject();
        var id = request.SlotId == "" ? Guid.NewGuid().ToString() : request.SlotId;
        if (request.SlotId != "" && !Slots.ContainsKey(id))
            return Task.FromResult(Fail("The slot does not exist."));
        var facilityId = slot["FacilityId"]?.GetValue<string>();
        if (!FacilitiesService.Facilities.Any(facility => Guid.Parse(facility.FacilityId) == Guid.Parse(facilityId)))
            return Task.FromResult(Fail("The facility does not exist."));
        if (Slots.Any(other => other.Key != id && Guid.Parse(JsonNode.Parse(other.Value.Slot)["FacilityId"].GetValue<string>()) == Guid.Parse(facilityId)))
            return Task.FromResult(Fail("This facility already has its slots."));
        foreach (var (key, name) in Days)
        {
            var opening = Time(slot[key], "OpeningTime");
            var closing = Time(slot[key], "ClosingTime");
            if ((opening != TimeSpan.Zero || closing != TimeSpan.Zero) && closing <= opening)
                return Task.FromResult(Fail($"On {name} the closing time must be after the opening time."));
        }
        slot["SlotId"] = id;
        Slots[id] = new SlotRequest { SlotId = id, Slot = slot.ToJsonString() };
        return Task.FromResult(new SlotReply { ResponseCode = 200, Slot = Slots[id].Slot });
    }

    public override Task<SlotReply> GetSlotsList(SlotRequest request, ServerCallContext context) =>
        Task.FromResult(new SlotReply { ResponseCode = 200, SlotList = "[" + string.Join(",", Slots.Values.Select(slot => slot.Slot)) + "]" });

    public override Task<SlotReply> DeleteSlot(SlotRequest request, ServerCallContext context) =>
        Task.FromResult(Slots.TryRemove(request.SlotId, out _) ? new SlotReply { ResponseCode = 200 } : Fail("The slot does not exist."));
}
