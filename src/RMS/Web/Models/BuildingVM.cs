/*
 * Holds a building's name and its counts of apartments, rooms, floors, basements and parking, with
 * a nested flat model that has no members.
 */
namespace RMS.Utility.Models
{
    public class BuildingVM
    {
        public Guid? BuildingID { get; set; }
        // An empty field binds as "", which the gRPC request accepts (null it refuses).
        [global::System.ComponentModel.DataAnnotations.DisplayFormat(ConvertEmptyStringToNull = false)]
        public string BuildingName { get; set; }
        /// <summary>
        /// The counts are ints, so an empty field binds to 0 and adds a model-state error.
        /// </summary>
        public int TotalApartmentNum { get; set; }
        public int TotalStudio { get; set; }
        public int TotalBedroom { get; set; }
        public int TotalLobby { get; set; }
        public int TotalOffice { get; set; }
        public int TotalFloor { get; set; }
        public int TotalParkingSpace { get; set; }
        public int TotalBasement { get; set; }
        public int MaxParkingPass { get; set; }
        public FlatVM FlatVM { get; set; }
    }

    public class FlatVM
    {
    }
}
