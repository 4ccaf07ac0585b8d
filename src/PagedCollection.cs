using System.Collections.Generic;

namespace Solarwinds.Api
{
    /// <summary>
    /// One page of a list, with the page numbers read from the response headers.
    /// </summary>
    public class PagedCollection<T>
    {
        public IList<T> Items { get; set; } = new List<T>();
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
    }
}
