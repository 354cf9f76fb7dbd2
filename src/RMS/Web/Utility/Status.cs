namespace RMS.Utility.Models
{
    // State of a complaint, a facility booking or a technician's job, as the list filters and status updates carry it.
    public enum Status
    {
        None = 0,
        Pending = 1,
        Approved = 2,
        Rejected = 3,
        InProgress = 4,
        Completed = 5,
    }
}
