/*
 * Describes an asset type record. Id, AccountId and ParentId are left out of written JSON while
 * they hold zero, so an instance with only a Name set is written as just that name.
 */
using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    public class AssetType
    {
        public AssetType()
        {
        }

        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public long Id { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public long AccountId { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public long ParentId { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            // A null or empty Name falls back to the default type name.
            if (string.IsNullOrEmpty(Name))
            {
                return base.ToString();
            }
            return Name;
        }
    }
}
