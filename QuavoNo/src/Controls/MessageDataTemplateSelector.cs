using QuavoNo.Models;
using Xamarin.Forms;

namespace QuavoNo.Controls
{
    /// <summary>
    /// The user's own messages take the right-hand bubble, everyone else's the left-hand one.
    /// </summary>
    public class MessageDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MyMessageDataTemplate { get; set; }

        public DataTemplate TheirMessageDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            item is MessageModel message && message.IsReceived ? TheirMessageDataTemplate : MyMessageDataTemplate;
    }
}
