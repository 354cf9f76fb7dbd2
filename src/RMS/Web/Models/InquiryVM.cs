// View model of the inquiry pages, and the inquiry list (InquiryList.proto) as Inquiry/List reads it.
using System.Collections;
using RMS.Utility.Models.Inquiry;

namespace RMS.Utility.Models.Inquiry
{
    public class InquiryVM
    {
        public Guid cId { get; set; }
        public string name { get; set; }
        public string message { get; set; }
    }
}

namespace RMS.WEB
{
    // Inquiry/List walks its model row by row, numbering the rows from 1.
    public sealed partial class InquirysList : IEnumerable<InquiryRow>
    {
        public IEnumerator<InquiryRow> GetEnumerator() =>
            Inquirys.Select((inquiry, index) => new InquiryRow(inquiry, index + 1)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // One row of Inquiry/List: the inquirer's name, id, request date and time, status, and the message as the
    // row's title; an inquiry has nothing for the truck, goods and supplier columns, which stay empty.
    public class InquiryRow
    {
        public InquiryRow(InquiryReply inquiry, int serialNo)
        {
            var requestedAt = inquiry.RequestedAt.Split(' ');
            IR_ItemsSerialNo = serialNo;
            IR_ItemsInformationSupplierActKey = inquiry.Message;
            IR_DrivierName = inquiry.Name;
            IR_CID = inquiry.CId;
            IR_RequestDate = requestedAt[0];
            IR_RequestTime = requestedAt.Length > 1 ? requestedAt[1] : "";
            IRS_USER_Name = inquiry.Status;
        }

        public string IR_ItemsInformationSupplierActKey { get; }
        public int IR_ItemsSerialNo { get; }
        public string IR_DrivierName { get; }
        public string IR_DrivierTruckNo { get; }
        public string IR_CID { get; }
        public string IR_CasualID { get; }
        public string IR_DID { get; }
        public string IR_CarryQunitkg { get; }
        public string IR_GoodsTypeNetName { get; }
        public string IR_QunitRules { get; }
        public string IR_SupplierName { get; }
        public string IR_RequestDate { get; }
        public string IR_RequestTime { get; }
        public string IRS_USER_Name { get; }
    }
}
