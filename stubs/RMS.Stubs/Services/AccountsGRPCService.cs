// Stand-in for the accounts (payments) back-end service: payments and their receipt images in memory.
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RMS.Utility.Models.Enum;

namespace RMS.Stubs.Services;

public record AccountsReceipt(string Path, byte[] Data);

public class AccountsGRPCService : AccountsGRPC.AccountsGRPCBase
{
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, AccountsRequest> Accounts = Store.Table<AccountsRequest>();

    // The bill kinds and payment statuses the web app sends (by name); "All" is the filters' "any".
    private static readonly string[] Bills = { "Maintenance", "Rent", "FacilityDeposit", "FacilityUse", "Other" };
    private static readonly string[] Statuses = { "Pending", "Paid", "Verified", "Rejected" };

    private static AccountsResponse Reply(bool success, string message, string path = "") =>
        new() { Success = success ? "Y" : "N", Message = message, Path = path };

    private static bool Counts(AccountsRequest account) =>
        account.PaymentStatus is "Paid" or "Verified";

    public override Task<UnitAccountsResponse> GetUnitAccountsDetails(AccountsUnitIdRequest request, ServerCallContext context)
    {
        var response = new UnitAccountsResponse();
        if (StubUnits.TryGet(request.UnitId, out var unit))
        {
            var payments = Accounts.Values.Where(account => account.UnitId == unit.Id).ToList();
            response.Unit = unit;
            response.Payments = payments.Count;
            response.PaidAmount = payments.Where(Counts).Sum(account => account.Amount);
        }
        return Task.FromResult(response);
    }

    public override Task<AccountsResponse> UploadImage(AccountsRequest request, ServerCallContext context)
    {
        if (request.ImageData.IsEmpty)
            return Task.FromResult(Reply(false, "The receipt image is empty."));
        var receipt = new AccountsReceipt("accounts/receipts/" + Guid.NewGuid(), request.ImageData.ToByteArray());
        Store.Table<AccountsReceipt>()[receipt.Path] = receipt;
        return Task.FromResult(Reply(true, "Receipt uploaded.", receipt.Path));
    }

    public override Task<AccountsResponse> SaveAccountsDetails(AccountsRequest request, ServerCallContext context)
    {
        if (!StubUnits.TryGet(request.UnitId, out var unit))
            return Task.FromResult(Reply(false, "Choose the unit the payment is for."));
        if (!Bills.Contains(request.Bill))
            return Task.FromResult(Reply(false, "Choose what the payment is for."));
        if (request.Amount <= 0)
            return Task.FromResult(Reply(false, "Amount is required."));
        if (!DateTime.TryParse(request.TransactionDate, out _))
            return Task.FromResult(Reply(false, "Transaction date is required."));
        var account = request.Clone();
        account.Id = Guid.NewGuid().ToString();
        account.ImageData = ByteString.Empty;
        account.UnitName = unit.Name;
        account.ModifiedOn = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        if (!Statuses.Contains(account.PaymentStatus))
            account.PaymentStatus = "Pending";
        Accounts[account.Id] = account;
        return Task.FromResult(Reply(true, "Payment of " + account.Amount + " for " + unit.Name + " saved."));
    }

    public override Task<AccountsResponse> Updatestatus(AccountsRequest request, ServerCallContext context)
    {
        if (!Accounts.TryGetValue(request.Id, out var account))
            return Task.FromResult(Reply(false, "Payment not found."));
        if (!Statuses.Contains(request.PaymentStatus))
            return Task.FromResult(Reply(false, "Choose a payment status."));
        account.PaymentStatus = request.PaymentStatus;
        if (request.MessageByAdmin != null)
            account.MessageByAdmin = request.MessageByAdmin;
        account.ModifiedOn = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        return Task.FromResult(Reply(true, "Payment status changed to " + request.PaymentStatus + "."));
    }

    private static IEnumerable<AccountsRequest> Ordered(IEnumerable<AccountsRequest> accounts) =>
        accounts.OrderByDescending(account => account.TransactionDate).ThenByDescending(account => account.ModifiedOn);

    public override Task<AccountsList> GetAccountsDueList(Empty request, ServerCallContext context) =>
        Task.FromResult(new AccountsList { Accounts = { Ordered(Accounts.Values) } });

    public override Task<AccountsList> List(AccountsRequest request, ServerCallContext context)
    {
        // A date of 0001-01-01 (nothing chosen) sets no limit, nor does "All" for bill or status.
        DateTime.TryParse(request.FromDate, out var from);
        DateTime.TryParse(request.ToDate, out var to);
        var found = Accounts.Values.Where(account =>
        {
            DateTime.TryParse(account.TransactionDate, out var date);
            return (from == default || date >= from) && (to == default || date <= to)
                && (request.Bill is "" or "All" || account.Bill == request.Bill)
                && (request.PaymentStatus is "" or "All" || account.PaymentStatus == request.PaymentStatus);
        });
        return Task.FromResult(new AccountsList { Accounts = { Ordered(found) } });
    }

    public override Task<AccountsResponse> DeleteUserDetails(AccountsRequest request, ServerCallContext context)
    {
        if (!Accounts.TryRemove(request.Id, out var account))
            return Task.FromResult(Reply(false, "Payment not found."));
        if (account.ImagePath != "")
            Store.Table<AccountsReceipt>().TryRemove(account.ImagePath, out _);
        return Task.FromResult(Reply(true, "Payment deleted."));
    }

    public override Task<UnitsList> GetUnitsSoldUser(Empty request, ServerCallContext context) =>
        Task.FromResult(new UnitsList { Units = { StubUnits.All.Where(unit => unit.OwnerName != "").OrderBy(unit => unit.Name) } });
}
