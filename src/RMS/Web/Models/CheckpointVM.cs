/*
 * Holds a checkpoint's form fields, the checkpoint and guard-user drop-down options, and the visit
 * counts shown on the check list.
 */
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RMS.Utility.Models
{
    public class CheckpointVM
    {
        public Guid? CheckpointId { get; set; }
        // An empty field binds as "", which the gRPC request accepts (null it refuses).
        [global::System.ComponentModel.DataAnnotations.DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Name { get; set; }
        [global::System.ComponentModel.DataAnnotations.DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Notes { get; set; }
        /// <summary>
        /// The active flag is kept as text rather than as a bool.
        /// </summary>
        public string IsActive { get; set; }
        public string QrCode { get; set; }
        public string QrCodeId { get; set; }
        /// <summary>
        /// All three lists start empty so the view can enumerate them before they are filled.
        /// </summary>
        public List<SelectListItem> ListCheckpoint { get; set; } = new();
        public List<SelectListItem> ListGuardUserId { get; set; } = new();
        public List<CheckpointVisitVM> CheckpointVMs { get; set; } = new();
    }

    // One checkpoint's visits on the check list.
    public class CheckpointVisitVM
    {
        public Guid CheckpointId { get; set; }
        public string CheckpointName { get; set; }
        public int NumberOfVisitsCheckpoint { get; set; }
        /// <summary>
        /// Null when no visit date is known.
        /// </summary>
        public DateTime? VisitDate { get; set; }
    }
}
