// Stand-in for the back-end Visitors service: visitors announced for a unit, kept in memory.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Common;

namespace RMS.Stubs.Services;

public class VisitorsService : Visitors.VisitorsBase
{
    public VisitorsService() => CommonSeed.Ensure();

    public override Task<VisitorsList> GetVisitorsFilter(VisitorRequestFilter request, ServerCallContext context)
    {
        var visitors = Store.Table<Visitor>().Values.AsEnumerable();
        if (request.ByFilter)
        {
            if (request.ToDate.ToDateTime() > request.FromDate.ToDateTime())
                visitors = visitors.Where(visitor => visitor.VisitDate >= request.FromDate && visitor.VisitDate <= request.ToDate);
            if (request.BuildingId != "") visitors = visitors.Where(visitor => visitor.BuildingId == request.BuildingId);
            if (request.UnitId != "") visitors = visitors.Where(visitor => visitor.UnitId == request.UnitId);
            if (request.ListStatus != "") visitors = visitors.Where(visitor => visitor.Status == request.ListStatus);
        }
        return Task.FromResult(new VisitorsList { Visitors = { visitors.OrderBy(visitor => visitor.VisitDate) } });
    }

    public override Task<VisitorResponse> DeleteVisitor(VisitorIdRequest request, ServerCallContext context)
        => Task.FromResult(Store.Table<Visitor>().TryRemove(request.VisitorId, out var visitor)
            ? new VisitorResponse { Response = { $"Visitor {visitor.Name} deleted." } }
            : throw new RpcException(new Grpc.Core.Status(StatusCode.NotFound, "The visitor does not exist.")));
}

// Nothing in the web app announces visitors, so the stand-in starts with a unit of a sample residence and two visitors for it;
// and, in the signed-in user's (empty) residence, the buildings Tower A and Tower B with their units, two of them owned.
public static class CommonSeed
{
    public const string ResidenceId = "3f2504e0-4f89-41d3-9a0c-0305e82c3301";
    public const string BuildingId = "3f2504e0-4f89-41d3-9a0c-0305e82c3302";
    public const string UnitId = "3f2504e0-4f89-41d3-9a0c-0305e82c3303";
    public const string TowerA = "4a1e9b52-3c2d-4f7e-8a61-2b9c0d7e5f10";
    public const string TowerB = "9d3c7e21-6b4a-4c8f-b2e5-7f0a1d2c3b40";

    static CommonSeed()
    {
        foreach (var (id, name) in new[] { (TowerA, "Tower A"), (TowerB, "Tower B") })
            Store.Table<RMS.WEB.Helper.BuildingRequest>()[id] = new RMS.WEB.Helper.BuildingRequest { Bid = id, BuildingName = name };
        foreach (var (name, building, parking, owner) in new[] { ("A-101", TowerA, "P-1", "admin"), ("A-102", TowerA, "P-2", "owner"), ("B-201", TowerB, "P-1", "") })
        {
            var unit = new Unit { Id = Guid.NewGuid().ToString(), ResidenceId = Guid.Empty.ToString(), BuildingId = building, Name = name, Parking = parking, Owner = owner };
            Store.Table<Unit>()[unit.Id] = unit;
        }
        Store.Table<Unit>()[UnitId] = new Unit { Id = UnitId, ResidenceId = ResidenceId, BuildingId = BuildingId, Name = "A-101", Parking = "P-1" };
        foreach (var (name, email, days) in new[] { ("Ana Torres", "ana@example.com", 1), ("Luis Vega", "luis@example.com", 2) })
        {
            var visitor = new Visitor
            {
                Id = Guid.NewGuid().ToString(), Name = name, Email = email, Contact = "5550100", UnitId = UnitId, BuildingId = BuildingId,
                VisitDate = Timestamp.FromDateTime(DateTime.UtcNow.Date.AddDays(days)), Status = "Pending",
            };
            Store.Table<Visitor>()[visitor.Id] = visitor;
        }
    }

    public static void Ensure() { }
}
