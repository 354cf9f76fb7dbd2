// View model of the residence pages.
using Microsoft.AspNetCore.Http;

namespace RMS.Utility.Models.Inquiry
{
    public class ResidenceVM
    {
        public Guid resId { get; set; }
        public string facilityType { get; set; }
        public int building_No { get; set; }
        public string builgingName { get; set; }
        public string wingName { get; set; }
        public int floorNo { get; set; }
        public int flatOrShop_No { get; set; }
        public int parking_No { get; set; }
        public string parkingType { get; set; }
        public float flatSize { get; set; }
        public int vistorParking_No { get; set; }
        public string flatOrshop { get; set; }
        public string statuse { get; set; }
        public string committeeName { get; set; }
        // Pictures or papers of the flat; none posted leaves the list empty.
        public List<IFormFile> imageDocuments { get; set; } = new();
    }
}
