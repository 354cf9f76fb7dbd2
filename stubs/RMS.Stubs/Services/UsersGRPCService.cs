// Stand-in for the users back-end service used by the announcement pages: reads the stub's user store.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Models.Enum;

namespace RMS.Stubs.Services;

public class UsersGRPCService : UsersGRPC.UsersGRPCBase
{
    public override Task<UsersList> GetUsersList(Empty request, ServerCallContext context) =>
        Task.FromResult(new UsersList
        {
            Users =
            {
                AuthUsers.Table.Values.OrderBy(user => user.UserName).Select(user => new UserModel
                {
                    Id = user.Id, UserName = user.UserName, Email = user.Email, Role = user.Role,
                    BuildingId = StubUnits.Owned(user.Id).FirstOrDefault()?.BuildingId ?? "",
                })
            }
        });

    public override Task<UsersList> GetOwnerBuildingList(UserIdRequest request, ServerCallContext context)
    {
        AuthUsers.Table.TryGetValue(request.Id, out var user);
        return Task.FromResult(new UsersList
        {
            Users =
            {
                StubUnits.Owned(request.Id).Select(unit => unit.BuildingId).Distinct()
                    .Select(building => new UserModel { Id = request.Id, UserName = user?.UserName ?? "", BuildingId = building })
            }
        });
    }
}
