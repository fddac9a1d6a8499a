// Stands in for HtmlLabel.Forms.Plugin's HtmlLabel: a Label whose text is HTML, said through
// Xamarin.Forms' own TextType; turning the markup into formatted text is the platform renderer's job.
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
        public HtmlLabel() => TextType = TextType.Html;
    }
}
