// Stand-in for the back-end Users service: user accounts of a residence, kept in memory, each also a sign-in account
// of the authentication stand-in under the same id, signing in with its email and password under its role.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Common;

namespace RMS.Stubs.Services;

public class UsersService : Users.UsersBase
{
    public override Task<UserResponse> CreateUser(UserRequest request, ServerCallContext context)
    {
        string error = string.IsNullOrWhiteSpace(request.FirstName) ? "First name is required."
            : string.IsNullOrWhiteSpace(request.FamilyName) ? "Family name is required."
            : string.IsNullOrWhiteSpace(request.Email) ? "Email address is required."
            : string.IsNullOrWhiteSpace(request.Password) ? "Password is required."
            : request.AccountRole == AccountRole.Arnull ? "Select a role."
            : AuthUsers.ByEmail(request.Email) != null ? $"A user with the email {request.Email} already exists." : null;
        if (error != null) return Task.FromResult(new UserResponse { Response = { error } });

        var details = request.Clone();
        details.Password = Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(request.Password)));
        var user = new UserData
        {
            Id = Guid.NewGuid().ToString(),
            ResidenceId = request.ResidenceId,
            Name = $"{request.FirstName} {request.FamilyName}",
            UserName = $"{request.FirstName} {request.FamilyName}",
            Email = request.Email,
            AccountRole = request.AccountRole,
            Created = Timestamp.FromDateTime(DateTime.UtcNow),
            Details = details,
        };
        Store.Table<UserData>()[user.Id] = user;
        AuthUsers.Add(user.Id, request.Email, request.Email, request.AccountRole.ToString(), request.Password, true);
        return Task.FromResult(new UserResponse { Response = { $"User {user.Name} saved." } });
    }

    public override Task<UsersList> GetUsersResidenceId(UsersListResidenceIdRequest request, ServerCallContext context)
        => Task.FromResult(new UsersList
        {
            AllUsers = { Store.Table<UserData>().Values.Where(user => user.ResidenceId == request.ResidenceId).OrderBy(user => user.Created) },
        });

    public override Task<UserResponse> DeleteUser(UserRequestId request, ServerCallContext context)
        => Task.FromResult(Store.Table<UserData>().TryRemove(request.Id, out var user) && AuthUsers.Table.TryRemove(user.Id, out _)
            ? new UserResponse { Response = { $"User {user.Name} deleted." } }
            : throw new RpcException(new Grpc.Core.Status(StatusCode.NotFound, "The user does not exist.")));
}
