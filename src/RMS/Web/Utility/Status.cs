namespace RMS.Utility.Models
{
    // State of a complaint or a facility booking, as the list filters (All is -1) and status updates carry it;
    // the numbers are those of the contract's Status.
    public enum Status
    {
        All = -1,
        Pending = 0,
        Read = 1,
        Accepted = 2,
        Rejected = 3,
        Cancelled = 4,
        Completed = 5,
    }
}
