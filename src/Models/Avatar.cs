/*
 * Holds the display details of a user's or owner's avatar as plain settable strings, with no logic
 * or serialization rules of its own.
 */
namespace Solarwinds.Api.Models
{
    public class Avatar
    {
        public Avatar()
        {
        }

        public string Type { get; set; }
        public string Color { get; set; }
        public string Initials { get; set; }
        public string Klass { get; set; }
        public string ImageClass { get; set; }
        public string SsoImageClass { get; set; }
        public string AvatarUrl { get; set; }
    }
}
