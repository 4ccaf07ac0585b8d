/*
 * Holds the user an asset is assigned to, with the same members as Owner: group ID, user flag, ID,
 * name, an email that is dropped from JSON while null, and an avatar.
 */
using System.Text;
using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    public class User
    {
        public User()
        {
        }

        public long? GroupId { get; set; }
        public bool IsUser { get; set; }
        public long Id { get; set; }
        public string Name { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingNull)]
        public string Email { get; set; }
        public Avatar Avatar { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(Name))
            {
                sb.Append(Name);
            }

            if (!string.IsNullOrEmpty(Email))
            {
                sb.Append($" ({Email})");
            }

            // Name "Front Desk" with an email E gives "Front Desk (E)"; an email without a name
            // gives " (E)"; with neither set, the type name is returned.
            string s = sb.ToString();
            if (!string.IsNullOrEmpty(s))
            {
                return s;
            }
            return base.ToString();
        }
    }
}
