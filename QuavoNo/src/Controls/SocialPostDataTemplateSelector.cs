using QuavoNo.Models;
using Xamarin.Forms;

namespace QuavoNo.Controls
{
    /// <summary>
    /// Posts with a picture take the image card, the others the text card.
    /// </summary>
    public class SocialPostDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ImageDataTemplate { get; set; }

        public DataTemplate TextDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            item is SocialModel post && !string.IsNullOrEmpty(post.LargeImageUrl) ? ImageDataTemplate : TextDataTemplate;
    }
}
