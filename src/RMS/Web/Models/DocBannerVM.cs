/*
 * Holds one document banner's status, name, image text and uploaded files, together with the
 * signed-in user's role and company and the audit fields that TokenVM's conversion seeds.
 */
namespace RMS.Utility.Models
{
    // A document banner as DocBanner/Add shows (its image) and posts it (its files).
    public class DocBannerVM
    {
        public string UserRole { get; set; }
        public Guid CompanyId { get; set; }
        public Guid DocBannerId { get; set; }
        public string Status { get; set; }
        public string DocumentName { get; set; }
        public string DocumentByte { get; set; }
        public IFormFileCollection Files { get; set; }
        public string Msg { get; set; }
        /// <summary>
        /// A Guid here, while UpdatedBy is text; TokenVM fills them from UserGuid and UserId
        /// respectively.
        /// </summary>
        public Guid CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsView { get; set; }
        public bool IsUpdate { get; set; }
    }
}
