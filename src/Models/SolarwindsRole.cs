/*
 * Holds a role with its name, description and two flags; it has no logic or serialization
 * attributes.
 */
namespace Solarwinds.Api.Models
{
    public class SolarwindsRole
    {
        public SolarwindsRole()
        {
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Portal { get; set; }
        public bool ShowMyTasks { get; set; }
    }
}
