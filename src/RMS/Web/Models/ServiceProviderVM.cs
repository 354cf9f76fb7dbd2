// View model of the service-provider pages.
namespace RMS.Utility.Models.Inquiry
{
    public class SerProviderVM
    {
        public Guid sId { get; set; }
        public string name { get; set; }
        public DateTime startWorkingat { get; set; }
        public DateTime endWorkingat { get; set; }
        public string serviceType { get; set; }
        public string address { get; set; }
        public string status { get; set; }
        public string password { get; set; }
        /// <summary>
        /// Held as a number, so a mobile number loses any leading zeros and cannot carry a plus
        /// sign or spaces.
        /// </summary>
        public long mobNo { get; set; }
    }
}
