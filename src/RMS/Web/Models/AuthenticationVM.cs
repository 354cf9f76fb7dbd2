// View models of sign-in, forgot/reset password and account activation (AuthenticationController),
// and Common.GetEnumDescription used by the accounts and announcement pages.
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace RMS.Utility.Models
{
    // Sign-in members; the user job's members are in another part of this class.
    public partial class UserVM
    {
        [Required(ErrorMessage = "User name is required.")]
        public string UserName { get; set; }

        [Required(ErrorMessage = "Password is required.")]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        public string ReturnUrl { get; set; }

        public bool RememberMeFlag { get; set; }

        // Announcements: a building in which the user owns a unit.
        public string BuildingId { get; set; }
    }

    public class ForgotPasswordVM
    {
        [Required(ErrorMessage = "Email is required.")]
        public string ConfirmationEmail { get; set; }
    }

    public class ResetPasswordVM
    {
        [Required(ErrorMessage = "Email is required.")]
        public string Email { get; set; }

        [Required(ErrorMessage = "The reset token is required.")]
        public string Token { get; set; }

        [Required(ErrorMessage = "New password is required.")]
        [DataType(DataType.Password)]
        public string NewPassword { get; set; }

        [Required(ErrorMessage = "Confirm the new password.")]
        [DataType(DataType.Password)]
        public string ConfirmPassword { get; set; }
    }

    public class ActivateAccountVM
    {
        [Required(ErrorMessage = "Email is required.")]
        public string Email { get; set; }

        [Required(ErrorMessage = "The activation token is required.")]
        public string Token { get; set; }
    }

    public static class Common
    {
        // The [Description] of an enum value, or its name when it has none.
        public static string GetEnumDescription(global::System.Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
