// Technician pages: the form and list filter (TechnicianVM, carried to the back end as JSON), the
// technicians the back end lists, and the users a technician can be.
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace RMS.Utility.Models
{
    public enum Priorities
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }

    public class TechnicianVM
    {
        public Guid TechnicianId { get; set; }
        public Guid? TechnicianUserId { get; set; }
        public string Name { get; set; }
        public string ContractInfo { get; set; }
        public string Location { get; set; }
        public string Skills { get; set; }
        public int Score { get; set; }
        public Priorities Priorities { get; set; }
        public Status Status { get; set; }

        // The uploaded files go to the back end as bytes beside the JSON, not inside it.
        [JsonIgnore]
        public List<IFormFile> TechDocs { get; set; } = new();

        [JsonIgnore]
        public TechnicianPageVM Technicians { get; set; }
    }

    public class TechnicianPageVM
    {
        public List<Technician> Data { get; set; } = new();
    }
}

namespace RMS.Utility
{
    public class Technician
    {
        public Guid TechnicianId { get; set; }
        public Guid? UserId { get; set; }
        public string Name { get; set; }
        public string ContractInfo { get; set; }
        public string Location { get; set; }
        public string Skills { get; set; }
        public int Score { get; set; }
    }

    public class User
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
    }
}
