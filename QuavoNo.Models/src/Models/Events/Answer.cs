/*
 * A key and value string pair for one answer.
 */
namespace QuavoNo.Models.Models.Events
{
    public class Answer
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
