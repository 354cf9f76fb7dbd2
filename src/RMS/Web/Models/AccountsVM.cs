// View models of the accounts (payments) pages, their enums and the mapping from the AccountsGRPC messages.
using System.ComponentModel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using RMS.Utility.Models.Enum;

namespace RMS.Utility.Models
{
    /// <summary>
    /// Holds a single payment record, along with the page's filter dates, drop-down options, the
    /// listed records and a feedback message, all in this one class.
    /// </summary>
    public class AccountsVM
    {
        public Guid Id { get; set; }
        public Guid UnitId { get; set; }
        public string UnitName { get; set; }
        public string BuildingName { get; set; }
        public double PaidAmount { get; set; }
        public Guid SentBy { get; set; }
        public Guid ModifiedBy { get; set; }
        public string ModifiedOn { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Parsed from the account's bill text. Unknown text maps to Other, not All.
        /// </summary>
        public Bill Bill { get; set; }
        public double Amount { get; set; }
        public string TransactionDate { get; set; }
        public PaymentModes PaymentModeStatus { get; set; }
        public PaymentStatus PaymentStatus { get; set; }
        public string BankName { get; set; }
        public string ChequeNumber { get; set; }
        public string PaymentReferenceNumber { get; set; }
        public string Message { get; set; }
        public string MessageByAdmin { get; set; }
        /// <summary>
        /// The image uploaded with a posted form. UploadedPath instead carries the stored path that
        /// MapToAccountsList takes from ImagePath.
        /// </summary>
        public IFormFile imgFile { get; set; }
        public string UploadedPath { get; set; }

        public IEnumerable<SelectListItem> PaymentModes { get; set; }
        public IEnumerable<SelectListItem> BillList { get; set; }
        public IEnumerable<SelectListItem> PaymentStatuses { get; set; }
        /// <summary>
        /// Starts as an empty list so the page can enumerate it before any records are mapped.
        /// </summary>
        public IEnumerable<AccountsVM> AccountsVMList { get; set; } = new List<AccountsVM>();
        public DateTime StartFilterDate { get; set; }
        public DateTime EndFilterDate { get; set; }
        public string message { get; set; }
        public string messageStatus { get; set; }
    }
}

namespace RMS.Utility.Models.Enum
{
    /// <summary>
    /// The Description texts are the labels that Common.GetEnumDescription returns. All = 0 serves
    /// as the filter's value for every bill type.
    /// </summary>
    public enum Bill
    {
        [Description("All")] All = 0,
        [Description("Maintenance")] Maintenance = 1,
        [Description("Rent")] Rent = 2,
        [Description("Facility deposit")] FacilityDeposit = 3,
        [Description("Facility use")] FacilityUse = 4,
        [Description("Other")] Other = 5,
    }

    /// <summary>
    /// Cash = 0 is both the value of an unset AccountsVM and the fallback for an unknown payment
    /// mode.
    /// </summary>
    public enum PaymentModes
    {
        [Description("Cash")] Cash = 0,
        [Description("Cheque")] Cheque = 1,
        [Description("Bank transfer")] BankTransfer = 2,
        [Description("Online")] Online = 3,
    }

    /// <summary>
    /// All = 0 is the filter value. An unparsable status maps to Pending.
    /// </summary>
    public enum PaymentStatus
    {
        [Description("All")] All = 0,
        [Description("Pending")] Pending = 1,
        [Description("Paid")] Paid = 2,
        [Description("Verified")] Verified = 3,
        [Description("Rejected")] Rejected = 4,
    }

    public class UnitsVM
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string BuildingId { get; set; }
        public string BuildingName { get; set; }
        public string OwnerId { get; set; }
        public string OwnerName { get; set; }
    }

    public static class MapUnitViewModel
    {
        /// <summary>
        /// A null list or null Units gives an empty result. An id that is not a Guid becomes
        /// Guid.Empty, and the result is built into a list at once.
        /// </summary>
        public static IEnumerable<UnitsVM> MapToUnitViewModelList(UnitsList list) =>
            (list?.Units ?? new Google.Protobuf.Collections.RepeatedField<UnitModel>()).Select(unit => new UnitsVM
            {
                Id = Guid.TryParse(unit.Id, out var id) ? id : Guid.Empty,
                Name = unit.Name,
                BuildingId = unit.BuildingId,
                BuildingName = unit.BuildingName,
                OwnerId = unit.OwnerId,
                OwnerName = unit.OwnerName,
            }).ToList();
    }

    public static class MapAccountsViewModel
    {
        private static Guid ToGuid(string value) => Guid.TryParse(value, out var id) ? id : Guid.Empty;

        /// <summary>
        /// Fills only the unit header and the paid total. A missing Unit leaves both names null,
        /// and AccountsVMList stays empty.
        /// </summary>
        public static AccountsVM MapToAccountsViewModel(UnitAccountsResponse response) => new AccountsVM
        {
            UnitName = response.Unit?.Name,
            BuildingName = response.Unit?.BuildingName,
            PaidAmount = response.PaidAmount,
        };

        /// <summary>
        /// Enum.TryParse accepts names case-sensitively as well as numeric text. "Rent" and "2"
        /// both give Rent, "rent" or "" gives Other, and "9" parses to an undefined Bill value 9.
        /// </summary>
        public static IEnumerable<AccountsVM> MapToAccountsList(AccountsList list) =>
            list.Accounts.Select(account => new AccountsVM
            {
                Id = ToGuid(account.Id),
                UnitId = ToGuid(account.UnitId),
                UnitName = account.UnitName,
                SentBy = ToGuid(account.SentBy),
                ModifiedBy = ToGuid(account.ModifiedBy),
                ModifiedOn = account.ModifiedOn,
                IsActive = account.IsActive,
                Bill = global::System.Enum.TryParse<Bill>(account.Bill, out var bill) ? bill : Bill.Other,
                Amount = account.Amount,
                TransactionDate = account.TransactionDate,
                PaymentModeStatus = global::System.Enum.TryParse<PaymentModes>(account.PaymentModeStatus, out var mode) ? mode : PaymentModes.Cash,
                PaymentStatus = global::System.Enum.TryParse<PaymentStatus>(account.PaymentStatus, out var status) ? status : PaymentStatus.Pending,
                BankName = account.BankName,
                ChequeNumber = account.ChequeNumber,
                PaymentReferenceNumber = account.PaymentReferenceNumber,
                Message = account.Message,
                MessageByAdmin = account.MessageByAdmin,
                UploadedPath = account.ImagePath,
            }).ToList();
    }
}
