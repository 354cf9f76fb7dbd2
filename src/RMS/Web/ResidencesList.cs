/*
 * Holds the data for the residence-permit section: the country choices for a dropdown, plus the
 * entered rows, each being one permit with country, number and dates.
 */
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RMS.Web
{
    public class ResidencesList
    {
        public IEnumerable<SelectListItem> CountryList { get; set; }
        public List<ResidenceRequest> ResidenceList { get; set; }
    }

    public class ResidenceRequest
    {
        public int RowID { get; set; }
        public long ResidenceCountryID { get; set; }
        public string CountryName { get; set; }
        public string ResidenceNumber { get; set; }
        /// <summary>
        /// Both dates stay as plain strings, so these classes do no parsing or range check on them.
        /// </summary>
        public string ResidenceIssueDate { get; set; }
        public string ResidenceExpiryDate { get; set; }
    }
}
