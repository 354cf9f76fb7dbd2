// Visitor/List: the filter the controller fills and the page the precompiled view shows (visitors as its place cards).
namespace RMS.Utility.Models
{
    public class VisitorVM
    {
        /// <summary>
        /// Not nullable, so a filter posted without dates leaves both at DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// Building stays null when no building is chosen, while Unit falls back to Guid.Empty.
        /// </summary>
        public Guid? Building { get; set; }
        public Guid Unit { get; set; }
        public string ListStatus { get; set; }
        public bool ByFilter { get; set; }

        public int UserID { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Contact { get; set; }
        public string Gender { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// Every list starts empty, so the view can enumerate any of them without a null check when
        /// the controller adds nothing.
        /// </summary>
        public List<VisitorPlaceVM> UserLocations { get; set; } = new();
        public List<VisitorPlaceVM> Buildings { get; set; } = new();
        public List<VisitorPlaceVM> ResBuildings { get; set; } = new();
        public List<VisitorPlaceVM> Residences { get; set; } = new();
        public List<VisitorUspVM> usp { get; set; } = new();
    }

    public class VisitorPlaceVM
    {
        /// <summary>
        /// The place's ids are strings, not Guids, so any text binds and no format is checked.
        /// </summary>
        public string ResidenceID { get; set; }
        public string BuildingID { get; set; }
        public bool Active { get; set; }
        public bool IsActivateDiscount { get; set; }
        public string BaseURL { get; set; }
        public VisitorImageVM Residence { get; set; }
        public string ResidenceName { get; set; }
        public string ResidenceService { get; set; }
        public string ResidenceEmail { get; set; }
        public string ResidenceContact { get; set; }
    }

    public class VisitorImageVM
    {
        public string Parameter { get; set; }
        public DateTime Value { get; set; }
    }

    public class VisitorUspVM
    {
        public string USP { get; set; }
        public string USPReference { get; set; }
        public string URL { get; set; }
    }
}
