namespace RMS.Utility.Models.Commitee
{
    public class CommiteeVM
    {
        public Guid? CommiteeId { get; set; }
        public string Name { get; set; }
        public string IsActive { get; set; }
        public object CommiteePermissionVM { get; set; }
        public string PerString { get; set; }
    }
}
