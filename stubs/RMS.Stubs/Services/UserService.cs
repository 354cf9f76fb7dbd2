// Stand-in for the back end's user list of the facility pages: the users of the stub's sign-in store.
using Grpc.Core;
using RMS.Utility.Protos;

namespace RMS.Stubs.Services;

public class UserService : User.UserBase
{
    public override Task<UserListReply> GetUserList(EmptyRequest request, ServerCallContext context) => Task.FromResult(new UserListReply
    {
        Data = { AuthUsers.Table.Values.OrderBy(user => user.UserName).Select(user => new UserModel { UserId = user.Id, UserName = user.UserName }) }
    });
}
