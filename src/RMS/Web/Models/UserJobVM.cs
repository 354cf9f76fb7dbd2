// The user job's part of UserVM: the User/Add form (its field names) with its choices, and a row of the User/List page.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RMS.Utility.Models
{
    public partial class UserVM
    {
        /// <summary>
        /// It has no ModelBinder attribute, so it binds from a form or route value named
        /// ResidenceId; when none is posted it stays null.
        /// </summary>
        public Guid? ResidenceId { get; set; }
        /// <summary>
        /// Each ModelBinder name is the posted field that fills the property: a form field
        /// txt_fname sets FirstName, while a field named FirstName would not bind to it.
        /// </summary>
        [ModelBinder(Name = "drp_roles")] public string Role { get; set; }
        [ModelBinder(Name = "txt_fname")] public string FirstName { get; set; }
        [ModelBinder(Name = "txt_mname")] public string MiddleName { get; set; }
        [ModelBinder(Name = "txt_lname")] public string FamilyName { get; set; }
        /// <summary>
        /// Dates and amounts bind as plain strings, so any text posted in txt_dob or txt_wlbalalce
        /// binds without a model-state error, and nothing here parses it.
        /// </summary>
        [ModelBinder(Name = "txt_dob")] public string DateOfBirth { get; set; }
        [ModelBinder(Name = "txt_pobirth")] public string PlaceOfBirth { get; set; }
        [ModelBinder(Name = "drp_nationality")] public string Nationality { get; set; }
        [ModelBinder(Name = "drp_gender")] public string Gender { get; set; }
        [ModelBinder(Name = "txt_email")] public string Email { get; set; }
        [ModelBinder(Name = "txt_mobile")] public string Mobile { get; set; }
        [ModelBinder(Name = "drp_active")] public string Active { get; set; }
        [ModelBinder(Name = "drp_country")] public string Country { get; set; }
        [ModelBinder(Name = "txt_emirateordistrict")] public string District { get; set; }
        [ModelBinder(Name = "txt_address")] public string Address { get; set; }
        [ModelBinder(Name = "txt_password")] public string AccountPassword { get; set; }
        [ModelBinder(Name = "drp_wallet")] public string WalletCurrency { get; set; }
        [ModelBinder(Name = "txt_wlbalalce")] public string WalletBalance { get; set; }
        [ModelBinder(Name = "drp_cust_type")] public string CustomerType { get; set; }

        /// <summary>
        /// The choice lists start empty, so the form can loop over them even when the controller
        /// fills none; a posted form carries no fields for them, so after a post they are empty
        /// again unless refilled.
        /// </summary>
        public IEnumerable<SelectListItem> CountryList { get; set; } = new List<SelectListItem>();
        public IEnumerable<SelectListItem> GenderList { get; set; } = new List<SelectListItem>();
        public IEnumerable<SelectListItem> RoleList { get; set; } = new List<SelectListItem>();
        public IEnumerable<SelectListItem> WalletCurrencyList { get; set; } = new List<SelectListItem>();
        public IEnumerable<SelectListItem> MemberGroupList { get; set; } = new List<SelectListItem>();

        // User/List: image parts (base address, user id, date) and the shown texts.
        public string BaseURL { get; set; }
        public string Parameter { get; set; }
        public DateTime Value { get; set; }
        public string UserType { get; set; }
    }
}
