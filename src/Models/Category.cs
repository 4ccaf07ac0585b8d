/*
 * Holds a category record with its default tags, default assignee IDs and a deleted flag; ToString
 * shows the name, or the type name when the name is null or empty.
 */
namespace Solarwinds.Api.Models
{
    public class Category
    {
        public Category()
        {
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string DefaultTags { get; set; }
        public long ParentId { get; set; }
        public long DefaultAssigneeId { get; set; }
        public long DefaultGroupAssigneeId { get; set; }
        public bool Deleted { get; set; }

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
