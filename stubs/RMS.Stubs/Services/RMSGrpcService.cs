// Stand-in for the buildings, committee and checkpoint back end: buildings, committees, checkpoints and checkpoint visits in memory
// (the checkpoint Main gate and its two visits seeded).
using System.Collections.Concurrent;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.WEB.Helper;

namespace RMS.Stubs.Services;

public class RMSGrpcService : RMSGrpc.RMSGrpcBase
{
    private static readonly ConcurrentDictionary<string, BuildingRequest> Buildings = Store.Table<BuildingRequest>();
    private static readonly ConcurrentDictionary<string, CommiteeRequest> Commitees = Store.Table<CommiteeRequest>();
    private static readonly ConcurrentDictionary<string, CheckpointRequest> Checkpoints = Store.Table<CheckpointRequest>();
    private static readonly ConcurrentDictionary<string, CheckpointVisit> Visits = Store.Table<CheckpointVisit>();
    private static readonly string Empty = Guid.Empty.ToString();

    // The guards' scans that record visits come from outside this code, so the stand-in starts with the checkpoint
    // Main gate and two visits of it, a day ago and at its start, each with a small PNG (one pixel) as its document.
    public const string SeedCheckpointId = "6e8a4f21-7c3b-4d9e-a5f0-1b2c3d4e5f60";
    public static readonly string[] SeedVisitIds = { "6e8a4f21-7c3b-4d9e-a5f0-1b2c3d4e5f61", "6e8a4f21-7c3b-4d9e-a5f0-1b2c3d4e5f62" };

    static RMSGrpcService()
    {
        Checkpoints[SeedCheckpointId] = new CheckpointRequest { CId = SeedCheckpointId, CheckpointId = SeedCheckpointId, Name = "Main gate", Notes = "Entrance", IsActive = true };
        var png = ByteString.FromBase64("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        for (var day = 0; day < 2; day++)
            Visits[SeedVisitIds[day]] = new CheckpointVisit
            {
                CheckpointVisitId = SeedVisitIds[day], CheckpointId = SeedCheckpointId, VisitDate = Timestamp.FromDateTime(DateTime.UtcNow.AddDays(day - 1)), Documents = png,
            };
    }

    private static Task<StatusReply> Reply(bool status, string message) => Task.FromResult(new StatusReply { Status = status, Message = message });

    // A blank or empty id asks for a new record.

    private static T Found<T>(ConcurrentDictionary<string, T> table, string id, string what) =>
        table.TryGetValue(id ?? "", out var item) ? item
            : throw new RpcException(new Grpc.Core.Status(StatusCode.NotFound, $"{what} not found."));

    // Adds (new id) or replaces (known id) a record after its name is checked for presence and uniqueness.
    private static Task<StatusReply> Save<T>(ConcurrentDictionary<string, T> table, string id, string name, string what,
        Func<T, string> nameOf, Func<string, T> withId)
    {
        if (string.IsNullOrWhiteSpace(name))
            return Reply(false, $"{what} name is required.");
        if (!Store.IsNone(id) && !table.ContainsKey(id))
            return Reply(false, $"{what} not found.");
        if (table.Any(pair => pair.Key != id && string.Equals(nameOf(pair.Value), name.Trim(), StringComparison.OrdinalIgnoreCase)))
            return Reply(false, $"A {what.ToLowerInvariant()} named {name.Trim()} already exists.");
        id = Store.IsNone(id) ? Guid.NewGuid().ToString() : id;
        table[id] = withId(id);
        return Reply(true, $"{what} {name.Trim()} saved.");
    }

    private static Task<StatusReply> Delete<T>(ConcurrentDictionary<string, T> table, string id, string what, Func<T, string> nameOf) =>
        table.TryRemove(id ?? "", out var item) ? Reply(true, $"{what} {nameOf(item)} deleted.") : Reply(false, $"{what} not found.");

    public override Task<BuildingRequest> GetBuildingById(BuildingRequest request, ServerCallContext context) =>
        Task.FromResult(Store.IsNone(request.Bid) ? new BuildingRequest { Bid = Empty } : Found(Buildings, request.Bid, "Building"));

    public override Task<StatusReply> AddOrEditBuilding(BuildingRequest request, ServerCallContext context) =>
        Save(Buildings, request.Bid, request.BuildingName, "Building", building => building.BuildingName, id =>
        {
            var building = request.Clone();
            building.Bid = id;
            building.BuildingName = request.BuildingName.Trim();
            return building;
        });

    public override Task<BuildingsList> GetBuildingList(BuildingRequest request, ServerCallContext context) =>
        Task.FromResult(new BuildingsList { Messages = { Buildings.Values.OrderBy(building => building.BuildingName) } });

    public override Task<StatusReply> DeleteBuilding(BuildingRequest request, ServerCallContext context) =>
        Delete(Buildings, request.Bid, "Building", building => building.BuildingName);

    // The committee pages ask for and delete a committee by CId and save and list it by CommiteeId: both hold its id.
    public override Task<CommiteeRequest> GetCommiteeById(CommiteeRequest request, ServerCallContext context) =>
        Task.FromResult(Store.IsNone(request.CId) ? new CommiteeRequest { CId = Empty, CommiteeId = Empty } : Found(Commitees, request.CId, "Committee"));

    public override Task<StatusReply> AddOrEditCommitee(CommiteeRequest request, ServerCallContext context) =>
        Save(Commitees, request.CommiteeId, request.Name, "Committee", commitee => commitee.Name, id =>
        {
            var commitee = request.Clone();
            commitee.CId = commitee.CommiteeId = id;
            commitee.Name = request.Name.Trim();
            return commitee;
        });

    public override Task<CommiteesList> GetUserCommiteeList(CommiteeRequest request, ServerCallContext context) =>
        Task.FromResult(new CommiteesList { Messages = { Commitees.Values.OrderBy(commitee => commitee.Name) } });

    public override Task<StatusReply> DeleteCommitee(CommiteeRequest request, ServerCallContext context) =>
        Delete(Commitees, request.CId, "Committee", commitee => commitee.Name);

    // A checkpoint is asked for by CId on its form and by CheckpointId for its QR code; both hold its id.
    public override Task<CheckpointRequest> GetCheckpointById(CheckpointRequest request, ServerCallContext context)
    {
        var id = string.IsNullOrEmpty(request.CId) ? request.CheckpointId : request.CId;
        return Task.FromResult(Store.IsNone(id) ? new CheckpointRequest { CId = Empty, CheckpointId = Empty } : Found(Checkpoints, id, "Checkpoint"));
    }

    public override Task<StatusReply> AddOrEditCheckpoint(CheckpointRequest request, ServerCallContext context) =>
        Save(Checkpoints, request.CheckpointId, request.Name, "Checkpoint", checkpoint => checkpoint.Name, id =>
        {
            var checkpoint = request.Clone();
            checkpoint.CId = checkpoint.CheckpointId = id;
            checkpoint.Name = request.Name.Trim();
            return checkpoint;
        });

    public override Task<CheckpointsList> GetCheckpointList(CheckpointRequest request, ServerCallContext context) =>
        Task.FromResult(new CheckpointsList { Messages = { Checkpoints.Values.OrderBy(checkpoint => checkpoint.Name) } });

    public override Task<StatusReply> DeleteCheckpoint(CheckpointRequest request, ServerCallContext context) =>
        Delete(Checkpoints, request.CId, "Checkpoint", checkpoint => checkpoint.Name);

    // The guards are the users of the user pages whose role is Guardia.
    public override Task<UsersList> GetUserList(UserRequest request, ServerCallContext context) =>
        Task.FromResult(new UsersList
        {
            Messages =
            {
                Store.Table<RMS.Utility.Common.UserData>().Values
                    .Where(user => request.Role != Role.Guard || user.AccountRole == RMS.Utility.Common.AccountRole.Guardia)
                    .OrderBy(user => user.Name)
                    .Select(user => new User { UserId = user.Id, FirstName = user.Details?.FirstName ?? user.Name, LastName = user.Details?.FamilyName ?? "" })
            }
        });

    // Visits of one id, or of the dates asked (a date left at its default of year 1 sets no bound), each with its
    // checkpoint and the number of visits its checkpoint has among those answered.
    public override Task<VisiteCheckpointsList> GetVisitCheckpointList(CheckpointVisitRequest request, ServerCallContext context)
    {
        static bool Set(Timestamp date) => date != null && date.ToDateTime().Year > 1;
        var visits = Visits.Values
            .Where(visit => string.IsNullOrEmpty(request.CheckpointVisitId) || visit.CheckpointVisitId == request.CheckpointVisitId)
            .Where(visit => !Set(request.FromDate) || visit.VisitDate >= request.FromDate)
            .Where(visit => !Set(request.ToDate) || visit.VisitDate <= request.ToDate)
            .OrderBy(visit => visit.VisitDate).ToList();
        return Task.FromResult(new VisiteCheckpointsList
        {
            Messages =
            {
                visits.Select(visit =>
                {
                    var answer = visit.Clone();
                    answer.Checkpoint = Checkpoints.GetValueOrDefault(visit.CheckpointId) ?? visit.Checkpoint ?? new CheckpointRequest { CheckpointId = visit.CheckpointId };
                    answer.NumberOfVisitsCheckpoint = visits.Count(other => other.CheckpointId == visit.CheckpointId);
                    return answer;
                })
            }
        });
    }
}
