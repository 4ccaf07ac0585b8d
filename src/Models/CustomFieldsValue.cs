/*
 * Holds one named custom field entry. Only Name, Value and RawValue are serialized, because Id,
 * CustomFieldId and TypeName carry JsonIgnore.
 */
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    public class CustomFieldsValue
    {
        public CustomFieldsValue()
        {
        }

        [JsonIgnore]
        public long Id { get; set; }
        [JsonIgnore]
        public long CustomFieldId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        [JsonIgnore]
        public string TypeName { get; set; }
        public string RawValue { get; set; }

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append(Name);
            // A null Value prints just the name, e.g. "Room Number"; "101" gives "Room
            // Number:101"; an empty string still adds the colon.
            if (Value != null)
            {
                builder.Append(":");
                builder.Append(Value);
            }

            return builder.ToString();
        }
    }
}
