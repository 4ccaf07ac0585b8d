/*
 * Holds one dated hardware entry, with Date kept as a string and UserType as an untyped object.
 */
namespace Solarwinds.Api.Models
{
    public class HardwareDate
    {
        public long Id { get; set; }
        public string Date { get; set; }
        public string DateType { get; set; }
        public string Username { get; set; }
        public string Notes { get; set; }
        public object UserType { get; set; }
    }
}
