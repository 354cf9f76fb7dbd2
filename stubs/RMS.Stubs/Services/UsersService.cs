// Stand-in for the back-end Users service: user accounts of a residence, kept in memory.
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
            : Store.Table<UserData>().Values.Any(user => string.Equals(user.Email, request.Email, StringComparison.OrdinalIgnoreCase))
                ? $"A user with the email {request.Email} already exists." : null;
        if (error != null) return Task.FromResult(new UserResponse { Response = { error } });

        var details = request.Clone();
        details.Password = Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(request.Password)));
        var user = new UserData
        {
            Id = Guid.NewGuid().ToString(),
            ResidenceId = request.ResidenceId,
            Name = $"{request.FirstName} {request.FamilyName}",
            UserName = request.Email,
            Email = request.Email,
            AccountRole = request.AccountRole,
            Created = Timestamp.FromDateTime(DateTime.UtcNow),
            Details = details,
        };
        Store.Table<UserData>()[user.Id] = user;
        return Task.FromResult(new UserResponse { Response = { $"User {user.Name} saved." } });
    }

    public override Task<UsersList> GetUsersResidenceId(UsersListResidenceIdRequest request, ServerCallContext context)
        => Task.FromResult(new UsersList
        {
            AllUsers = { Store.Table<UserData>().Values.Where(user => user.ResidenceId == request.ResidenceId).OrderBy(user => user.Created) },
        });

    public override Task<UserResponse> DeleteUser(UserRequestId request, ServerCallContext context)
        => Task.FromResult(Store.Table<UserData>().TryRemove(request.Id, out var user)
            ? new UserResponse { Response = { $"User {user.Name} deleted." } }
            : throw new RpcException(new Grpc.Core.Status(StatusCode.NotFound, "The user does not exist.")));
}
