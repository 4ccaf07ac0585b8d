using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    /// <summary>
    /// An unset Id (0) is left out of the JSON, so a department set by Name alone serializes as
    /// the name and its description.
    /// </summary>
    public class SolarwindsDepartment
    {
        public SolarwindsDepartment()
        {
        }

        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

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
