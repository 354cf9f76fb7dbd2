// Slot pages: the weekly opening hours of a facility, as the form posts them (SlotVM) and as the
// slots back end stores them (Slot, carried as JSON), the facilities to choose from and the back end's error.
namespace RMS.Utility.Models
{
    public class SlotVM
    {
        public Guid SlotId { get; set; }
        public string FacilityId { get; set; }
        public WorkingHour Mon { get; set; } = new();
        public WorkingHour Tue { get; set; } = new();
        public WorkingHour Wed { get; set; } = new();
        public WorkingHour Thu { get; set; } = new();
        public WorkingHour Fri { get; set; } = new();
        public WorkingHour Sat { get; set; } = new();
        public WorkingHour Sun { get; set; } = new();
    }
}

namespace RMS.Utility
{
    public class Slot
    {
        public Guid SlotId { get; set; }
        public Guid FacilityId { get; set; }
        public WorkingHour Mon { get; set; } = new();
        public WorkingHour Tue { get; set; } = new();
        public WorkingHour Wed { get; set; } = new();
        public WorkingHour Thu { get; set; } = new();
        public WorkingHour Fri { get; set; } = new();
        public WorkingHour Sat { get; set; } = new();
        public WorkingHour Sun { get; set; } = new();
    }

    // One day of a slot. The back end counts NumberOfUsers; the form edits NumberOfUser and IsOpen
    // (a day whose opening and closing times are both 00:00 is closed).
    public class WorkingHour
    {
        public RMS.Web.DayOfWeek DayOfWeek { get; set; }
        public int NumberOfUsers { get; set; }
        public int NumberOfUser { get; set; }
        public bool IsOpen { get; set; }
        public TimeSpan OpeningTime { get; set; }
        public TimeSpan ClosingTime { get; set; }
    }

    public class Facility
    {
        public Guid FacilityId { get; set; }
        public string FacilityName { get; set; }
    }

    public class Error
    {
        public string ErrMessage { get; set; }
    }
}
