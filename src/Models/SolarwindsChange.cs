/*
 * Holds a change record read from the service desk. ToString gives Name, or the type's full name
 * when Name is null or empty.
 */
namespace Solarwinds.Api.Models
{
    /// <summary>
    /// Change record as read from the service desk.
    /// </summary>
    public class SolarwindsChange
    {
        public SolarwindsChange()
        {
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string State { get; set; }
        public string Priority { get; set; }
        public string ChangeType { get; set; }
        /// <summary>
        /// Nullable, so a change with no due date can hold null instead of a DateTime value.
        /// </summary>
        public DateTime? DueAt { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name))
            {
                return base.ToString();
            }
            return Name;
        }
    }
}
