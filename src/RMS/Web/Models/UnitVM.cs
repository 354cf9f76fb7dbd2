// A unit as Unit/Edit shows and posts it.
namespace RMS.Utility.Models
{
    public class UnitVM
    {
        public string Id { get; set; }
        public string ResidenceId { get; set; }
        public string BuildingId { get; set; }
        public string Name { get; set; }
        public string Parking { get; set; }
        public string Owner { get; set; }
        public string Nature { get; set; }

        // A unit of the Complaint/List filter.
        public string UnitId { get; set; }
        public string UnitNumber { get; set; }
    }
}
