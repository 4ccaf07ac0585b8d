namespace Solarwinds.Api.Models
{
    /// <summary>
    /// Write shape for a change record; DueAt goes out as due_at.
    /// </summary>
    public class SolarwindsChangeWritable
    {
        public SolarwindsChangeWritable()
        {
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string State { get; set; }
        public string Priority { get; set; }
        public string ChangeType { get; set; }
        public DateTime? DueAt { get; set; }
    }
}
