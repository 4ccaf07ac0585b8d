/*
 * Holds one group's id and name from the group list. ToString gives the name, or the type's full
 * name when the name is null or empty.
 */
namespace Solarwinds.Api.Models
{
    /// <summary>
    /// One entry of groups/group_list.json.
    /// </summary>
    public class SolarwindsGroupList
    {
        public SolarwindsGroupList()
        {
        }

        public long Id { get; set; }
        public string Name { get; set; }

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
