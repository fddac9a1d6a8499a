namespace QuavoNo.Views.PopUp {
    using Rg.Plugins.Popup.Pages;

    public partial class MeetingRsvpPopupView : PopupPage {
        public MeetingRsvpPopupView() {
            InitializeComponent();
        }
    }
}
