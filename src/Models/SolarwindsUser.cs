/*
 * Holds a user account with its role, site, department, avatar and its own custom field entries.
 * The constructor starts CustomFieldsValues as an empty list so it is never null before data is
 * assigned, while GroupIds starts null.
 */
namespace Solarwinds.Api.Models
{
    public class SolarwindsUser
    {
        public SolarwindsUser()
        {
            CustomFieldsValues = new List<CustomFieldsValue>();
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public bool Disabled { get; set; }
        public string Title { get; set; }
        public string Email { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// LastLogin is nullable, unlike CreatedAt and UpdatedAt, so a user with no recorded login
        /// can be told apart from one with a real time.
        /// </summary>
        public DateTime? LastLogin { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public SolarwindsRole Role { get; set; }
        public List<int> GroupIds { get; set; }
        public bool AvailableForAssignment { get; set; }
        public bool CanBeAvailableForAssignment { get; set; }
        public string Provider { get; set; }
        public List<CustomFieldsValue> CustomFieldsValues { get; set; }
        public SolarwindsSite Site { get; set; }
        public SolarwindsDepartment Department { get; set; }
        public Avatar Avatar { get; set; }
    }
}
