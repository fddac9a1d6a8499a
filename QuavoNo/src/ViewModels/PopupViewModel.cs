using QuavoNo.ViewModels.Base;

namespace QuavoNo.ViewModels
{
    /// <summary>
    /// Message popup with one button (PopupWithBaseButtonView): the body is shown as ErrorMessage,
    /// like the other generic popups, and the button closes it.
    /// </summary>
    public class PopupViewModel : BasePopupViewModelBase
    {
        public override string PageAnalytics => "Popup View";

        public string ButtonText { get; }

        public PopupViewModel(string title, string body, string button)
        {
            Title = title;
            ErrorMessage = body;
            ButtonText = button;
        }
    }
}
