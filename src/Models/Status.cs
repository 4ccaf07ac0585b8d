/*
 * Holds a status. Its Id is left out of written JSON while zero, so a status given only a name is
 * written as just that name.
 */
using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    public class Status
    {
        public Status()
        {
        }

        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public long Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Shows the name, or the type name when the name is null or empty.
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
