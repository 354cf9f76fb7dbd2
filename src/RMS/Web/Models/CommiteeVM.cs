namespace RMS.Utility.Models.Commitee
{
    public class CommiteeVM
    {
        public Guid? CommiteeId { get; set; }
        // An empty field binds as "", which the gRPC request accepts (null it refuses).
        [global::System.ComponentModel.DataAnnotations.DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }
        public string IsActive { get; set; }
        public object CommiteePermissionVM { get; set; }
        public string PerString { get; set; }
    }
}
