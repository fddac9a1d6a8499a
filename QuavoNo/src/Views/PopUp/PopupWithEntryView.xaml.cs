/*
 * Shows a popup page bound to a view model built from the given password, with the title and
 * message copied onto it. When the page disappears, subscribers receive the entered text, with the
 * view model as sender.
 */
using QuavoNo.ViewModels;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupWithEntryView : PopupPage
    {
        /// <summary>
        /// Raised from OnDisappearing; its argument is the entry's text at that moment.
        /// </summary>
        public event EventHandler<object> CallbackEvent;
        private readonly PopupWithEntryViewModel _popupWithEntryViewModel;
        public PopupWithEntryView(string title, string message, string password)
        {
            InitializeComponent();
            _popupWithEntryViewModel = new PopupWithEntryViewModel(password);

            BindingContext = _popupWithEntryViewModel;
            _popupWithEntryViewModel.Title = title;
            _popupWithEntryViewModel.ErrorMessage = message;
        }

        /// <summary>
        /// No view model is created here, so the callback's sender is null.
        /// </summary>
        public PopupWithEntryView()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            CallbackEvent?.Invoke(_popupWithEntryViewModel, Entry.Text);

            base.OnDisappearing();
        }
    }
}
