using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Events;
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// Picks the input template of a sign-up form field by its answer type; without a date
    /// template a date field falls back to the text one.
    /// </summary>
    public class RSVPFieldDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CheckBoxGroupDataTemplate { get; set; }
        public DataTemplate RadioButtonTemplate { get; set; }
        public DataTemplate SelectDataTemplate { get; set; }
        public DataTemplate TextDataTemplate { get; set; }
        public DataTemplate DateDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch ((item as RSVPField)?.Enumtype)
            {
                case AnswerType.Checkboxgroup: return CheckBoxGroupDataTemplate;
                case AnswerType.Yesno: return RadioButtonTemplate;
                case AnswerType.Select: return SelectDataTemplate;
                case AnswerType.Date: return DateDataTemplate ?? TextDataTemplate;
                default: return TextDataTemplate;
            }
        }
    }
}
