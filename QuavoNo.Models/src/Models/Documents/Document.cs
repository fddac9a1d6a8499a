/*
 * A document entry with an integer Id, a name, a description, an address and a tag list; photos
 * and PDFs both use it.
 */
using QuavoNo.Models.Models.Track;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Documents
{
    public class Document
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public List<TrackTag> Tags { get; set; }
    }
}
