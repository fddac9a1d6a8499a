/*
 * Groups the answers for one event under its EventId.
 */
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Events
{
    public class EventAnswer
    {
        public string EventId { get; set; }
        public List<Answer> Answers { get; set; }
    }
}
