/*
 * One option of a form field, with its answer, label, value and a selected flag.
 */
namespace QuavoNo.Models.Models.Events
{
    public class FormbuilderSelectItemModel
    {
        public string Answer { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }

        public bool Selected { get; set; }
    }
}
