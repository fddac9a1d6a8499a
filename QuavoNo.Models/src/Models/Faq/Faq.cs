/*
 * A question and its answer, with an integer Id and a tag list.
 */
using System.Collections.Generic;
using QuavoNo.Models.Models.Track;

namespace QuavoNo.Models.Models.Faq
{
    public class Faq
    {
        public string Answer { get; set; }

        public int Id { get; set; }

        public string Question { get; set; }

        public List<TrackTag> Tags { get; set; }
    }
}
