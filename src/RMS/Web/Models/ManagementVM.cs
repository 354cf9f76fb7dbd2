// View model of the management pages, and the management list as the precompiled Management/List page reads it.
using Google.Protobuf.Collections;
using Microsoft.AspNetCore.Http;
using RMS.Utility.Models.Inquiry;

namespace RMS.Utility.Models.Inquiry
{
    public class ManagementVM
    {
        public Guid mId { get; set; }
        public string committeeName { get; set; }
        public string chairmanName { get; set; }
        public string buildingnoorTowerno { get; set; }
        public string wingnoorDesignation { get; set; }
        public string wingNAme { get; set; }
        public long contactNumber { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string landmark { get; set; }
        public long officePinno { get; set; }
        public string cityorstate { get; set; }
        public string district { get; set; }
        public string country { get; set; }
        public string secretaryName { get; set; }
        public string secAddressline1 { get; set; }
        public string secaddressline2 { get; set; }
        public string seclandmark { get; set; }
        public long secpinno { get; set; }
        public string seccityorstate { get; set; }
        public string secDistrict { get; set; }
        public string seccountry { get; set; }
        public long seccontactNo { get; set; }
        public string officeemailId { get; set; }
        public string maintenanceStaffName { get; set; }
        public string empstaffAddressline1 { get; set; }
        public string empaddressline2 { get; set; }
        public string emplandmark { get; set; }
        public long emppinno { get; set; }
        public string empcityorstate { get; set; }
        public string empdistrict { get; set; }
        public string empcountry { get; set; }
        public long empcontactNumber { get; set; }
        public string empemailId { get; set; }
        public string imath { get; set; }
        // Pictures or papers of the office; none posted leaves the list empty.
        public List<IFormFile> imageDocuments { get; set; } = new();
    }

    public sealed partial class ManagementListReply : RMS.Web.ManagementsList
    {
        public RepeatedField<ManagementRequest> ManagementRequestList => ManagementsList;
    }
}

namespace RMS.Web
{
    // What Management/List needs of its model: the records, each shown through the DataRow partial.
    public interface ManagementsList
    {
        RepeatedField<ManagementRequest> ManagementRequestList { get; }
    }

    // The labels Management/List asks for by key; a key without a label shows as its last part.
    public static class LanguageManager
    {
        private static readonly Dictionary<string, string> Labels = new()
        {
            ["LanguageIndex.BoardManagement"] = "Board management",
            ["LanguageIndex.MaterialManagement"] = "Management",
            ["LanguageIndex.NoDataAvailable"] = "No data available.",
        };

        public static string GetString(string key) => Labels.TryGetValue(key, out var label) ? label : key.Split('.').Last();
    }
}
