/*
 * Handles a unit's payment records by forwarding each action to the accounts gRPC service at
 * Constants.GrpcServiceUrl and mapping the replies into AccountsVM for the views. Each action
 * opens its own GrpcChannel with a using declaration, so the channel is disposed when the action
 * ends and nothing is shared between requests. POST actions end with a redirect that carries the
 * service's Message and Success as the msg and Status query values. The GET actions then copy
 * these into message and messageStatus for display. The signed-in user's NameIdentifier claim is
 * used both to stamp new records and to filter or guard lists and deletes.
 */
using Grpc.Net.Client;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Localization;
using Microsoft.Extensions.Localization;
using RMS.Utility;
using RMS.Utility.Models;
using RMS.Utility.Models.Enum;
using RMS.Utility.Models.ReceivedModel;
using System.Security.Claims;
using static AccountsGRPC;

namespace RMS.Web.Controllers
{
    public class AccountsController : Controller
    {
        #region UnitAuthenticate
        /// <summary>
        /// Loads the unit's account details from the service and maps them into a new view model.
        /// It then overlays the unit id and the msg/Status pair passed in by an earlier redirect.
        /// The AccountsVM created first is replaced by the mapper's result, so only the fields set
        /// after mapping come from the request.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> Add(string msg, string Status, Guid uId)
        {
            AccountsVM accountsVM = new AccountsVM();
            using var channel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var client = new AccountsGRPCClient(channel);
            UnitAccountsResponse unitAccountsResponse = await client.GetUnitAccountsDetailsAsync(new AccountsUnitIdRequest { UnitId = uId.ToString() });
            accountsVM = MapAccountsViewModel.MapToAccountsViewModel(unitAccountsResponse);
            accountsVM.UnitId = uId;
            accountsVM.message = msg;
            accountsVM.messageStatus = Status;
            return View(accountsVM);
        }

        /// <summary>
        /// Saves a payment. When a file is attached, it is uploaded first on its own channel, and
        /// the returned Path is sent as ImagePath in the save call. Without a file, ImagePath is
        /// the empty string. Enum fields such as Bill, PaymentModeStatus and PaymentStatus travel
        /// as their names through ToString; for example, PaymentStatus.Pending becomes "Pending".
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Add(AccountsVM accountsVM)
        {
            string uploadedPath = "";
            if (accountsVM.imgFile != null)
            {
                using var ms = new MemoryStream();
                // The whole upload is buffered in memory because ByteString.CopyFrom takes the
                // complete byte array, so memory use grows with the file size.
                accountsVM.imgFile.CopyTo(ms);
                var fileBytes = ms.ToArray();
                using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var grpcModel = new AccountsGRPCClient(grpcChannel);
                AccountsResponse response = await grpcModel.UploadImageAsync(new AccountsRequest
                {
                    ImageData = Google.Protobuf.ByteString.CopyFrom(fileBytes)
                });
                uploadedPath = response.Path;
            }
            accountsVM.UploadedPath = uploadedPath;
            using var channel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var client = new AccountsGRPCClient(channel);
            AccountsResponse accountsResponse = await client.SaveAccountsDetailsAsync(new AccountsRequest
            {
                Bill = accountsVM.Bill.ToString(),
                ImagePath = accountsVM.UploadedPath,
                SentBy = User.FindFirstValue(ClaimTypes.NameIdentifier),
                UnitId = accountsVM.UnitId.ToString(),
                ModifiedBy = User.FindFirstValue(ClaimTypes.NameIdentifier),
                ModifiedOn = accountsVM.ModifiedOn,
                IsActive = accountsVM.IsActive,
                Message = accountsVM.Message,
                Amount = accountsVM.Amount,
                BankName = accountsVM.BankName,
                ChequeNumber = accountsVM.ChequeNumber,
                PaymentReferenceNumber = accountsVM.PaymentReferenceNumber,
                PaymentModeStatus = accountsVM.PaymentModeStatus.ToString(),
                PaymentStatus = accountsVM.PaymentStatus.ToString(),
                TransactionDate = accountsVM.TransactionDate
            });
            string msg = "";
            string status = "";
            // A null reply leaves both values empty, so List shows no message.
            if (accountsResponse != null) { msg = accountsResponse.Message; status = accountsResponse.Success; }
            return RedirectToAction(nameof(List), new { msg = msg, Status = status });
        }

        /// <summary>
        /// Sends only the record's Id and new PaymentStatus to UpdatestatusAsync and returns to
        /// List.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AdminUpdatestatus(AccountsVM accountsVM)
        {
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AccountsGRPCClient(grpcChannel);
            AccountsResponse response = await grpcModel.UpdatestatusAsync(new AccountsRequest
            {
                Id = accountsVM.Id.ToString(),
                PaymentStatus = accountsVM.PaymentStatus.ToString()
            });
            string msg = "";
            string status = "";
            if (response != null) { msg = response.Message; status = response.Success; }
            return RedirectToAction(nameof(List), new { msg = msg, Status = status });
        }

        /// <summary>
        /// Makes the same service call as AdminUpdatestatus but also sends MessageByAdmin, and it
        /// returns to AccountList instead of List.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Updatestatus(AccountsVM accountsVM)
        {
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AccountsGRPCClient(grpcChannel);
            AccountsResponse response = await grpcModel.UpdatestatusAsync(new AccountsRequest
            {
                Id = accountsVM.Id.ToString(),
                MessageByAdmin = accountsVM.MessageByAdmin,
                PaymentStatus = accountsVM.PaymentStatus.ToString()
            });
            string msg = "";
            string status = "";
            if (response != null) { msg = response.Message; status = response.Success; }
            return RedirectToAction(nameof(AccountList), new { msg = msg, Status = status });
        }

        /// <summary>
        /// Loads the due list without any per-user filter and builds the PaymentModes, Bill and
        /// PaymentStatus dropdowns. Each option's Text is the enum's description from
        /// Common.GetEnumDescription, and its Value is the numeric value in "D" format; for
        /// example, a member with value 2 gives "2".
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> AccountList(string msg, string Status)
        {
            IEnumerable<AccountsVM> accountsLogs = new List<AccountsVM>();
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AccountsGRPCClient(grpcChannel);
            AccountsList accountsList = await grpcModel.GetAccountsDueListAsync(new Google.Protobuf.WellKnownTypes.Empty { });
            accountsLogs = MapAccountsViewModel.MapToAccountsList(accountsList);

            var AccountsVM = new AccountsVM
            {
                PaymentModes = Enum.GetValues(typeof(PaymentModes))
                .Cast<PaymentModes>()
                .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                {
                    Text = Common.GetEnumDescription(dr),
                    Value = ((int)dr).ToString("D")
                }),
                BillList = Enum.GetValues(typeof(Bill))
                .Cast<Bill>()
                .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                {
                    Text = Common.GetEnumDescription(dr),
                    Value = ((int)dr).ToString("D")
                }),

                PaymentStatuses = Enum.GetValues(typeof(PaymentStatus))
                .Cast<PaymentStatus>()
                .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                {
                    Text = Common.GetEnumDescription(dr),
                    Value = ((int)dr).ToString("D")
                }),
                AccountsVMList = accountsLogs,
                PaymentStatus = PaymentStatus.Pending,
                message = msg,
                messageStatus = Status
            };
            // This assignment runs after the initializer, so the view receives PaymentStatus.Paid,
            // not Pending.
            AccountsVM.PaymentStatus = PaymentStatus.Paid;

            return View(AccountsVM);
        }

        /// <summary>
        /// Lists the current user's payments for a date range, bill type and status. FromDate and
        /// ToDate are sent as yyyy-MM-dd strings. A date missing from the query binds to
        /// DateTime.MinValue and is sent as "0001-01-01". PaymentFor and PaymentStatus are sent by
        /// enum name.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> List(string msg, string Status, DateTime FromDate, DateTime ToDate, Bill PaymentFor, PaymentStatus PaymentStatus)
        {
            var AccountsVM = new AccountsVM
            {
                PaymentModes = Enum.GetValues(typeof(PaymentModes))
                    .Cast<PaymentModes>()
                    .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                    {
                        Text = Common.GetEnumDescription(dr),
                        Value = ((int)dr).ToString("D")
                    }),
                BillList = Enum.GetValues(typeof(Bill))
                    .Cast<Bill>()
                    .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                    {
                        Text = Common.GetEnumDescription(dr),
                        Value = ((int)dr).ToString("D")
                    }),
                PaymentStatuses = Enum.GetValues(typeof(PaymentStatus))
                    .Cast<PaymentStatus>()
                    .Select(dr => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                    {
                        Text = Common.GetEnumDescription(dr),
                        Value = ((int)dr).ToString("D")
                    })
            };

            IEnumerable<AccountsVM> accountsLogs = new List<AccountsVM>();
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AccountsGRPCClient(grpcChannel);
            AccountsList accountsList = await grpcModel.ListAsync(new AccountsRequest
            {
                FromDate = FromDate.ToString("yyyy-MM-dd"),
                 ToDate = ToDate.ToString("yyyy-MM-dd"),
                Bill = PaymentFor.ToString(),
                PaymentStatus = PaymentStatus.ToString()
            });

            accountsLogs = MapAccountsViewModel.MapToAccountsList(accountsList);
            string userId = User.FindFirstValue(ClaimTypes.NameIdentifier);

            // Keeps only the records whose SentBy equals the signed-in user's id. Guid.Parse
            // throws if the NameIdentifier claim is missing or is not a GUID, so this action needs
            // an authenticated user whose id is a GUID.
            accountsLogs = accountsLogs.Where(d=> d.SentBy == Guid.Parse(userId)).ToList();
            AccountsVM.AccountsVMList = accountsLogs;
            AccountsVM.message = msg;
            AccountsVM.messageStatus = Status;
            // The filter dates are echoed back so the view can show the range that was used.
            AccountsVM.StartFilterDate = FromDate;
            AccountsVM.EndFilterDate = ToDate;

            return View(AccountsVM);
        }

        /// <summary>
        /// Deletes a payment only if it belongs to the caller. The due list is fetched and searched
        /// for a record with this id whose SentBy is the current user. If none matches, the action
        /// redirects with status N and "Payment not found.", and the delete call is not made.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteAccounts(Guid aId)
        {
            string msg = "";
            string status = "";
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AccountsGRPCClient(grpcChannel);
            string userId = User.FindFirstValue(ClaimTypes.NameIdentifier);
            AccountsList accountsList = await grpcModel.GetAccountsDueListAsync(new Google.Protobuf.WellKnownTypes.Empty { });
            if (!MapAccountsViewModel.MapToAccountsList(accountsList).Any(d => d.Id == aId && d.SentBy == Guid.Parse(userId)))
            {
                return RedirectToAction(nameof(List), new { Status = "N", msg = "Payment not found." });
            }
            AccountsResponse response = await grpcModel.DeleteUserDetailsAsync(new AccountsRequest
            {
                Id = aId.ToString()
            });

            // A null reply leaves msg and status empty.
            if (response != null)
            {
                msg = response.Message;
                status = response.Success;
            }
            return RedirectToAction(nameof(List), new { Status = status, msg = msg });
        }

        /// <summary>
        /// Fetches the units the service reports as sold and passes the mapped UnitsVM list
        /// straight to the view.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> ViewSoldUnit()
        {
            using GrpcChannel? grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
            var grpcModel = new AccountsGRPCClient(grpcChannel);
            UnitsList? unitsList = await grpcModel.GetUnitsSoldUserAsync(new Google.Protobuf.WellKnownTypes.Empty { });
            IEnumerable<UnitsVM> unitsVM = MapUnitViewModel.MapToUnitViewModelList(unitsList);

            return View(unitsVM);
        }
        #endregion
    }
}
