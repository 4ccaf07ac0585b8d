/*
 * Holds a site. When written to JSON, every member except Name is dropped while it holds its
 * default (zero for Id, null for the strings), so a site with only a name is written as just that
 * name.
 */
using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    public class SolarwindsSite
    {
        public SolarwindsSite()
        {
        }

        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public long Id { get; set; }
        public string Name { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public string Location { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public string Description { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public string TimeZone { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public string Language { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public string BusinessRecord { get; set; }

        /// <summary>
        /// Gives the name, or the type name when the name is null or empty.
        /// </summary>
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
