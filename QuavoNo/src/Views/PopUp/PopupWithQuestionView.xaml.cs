/*
 * Shows a yes/no question popup. The constructor copies the title, message, button texts, optional
 * tasks and close flags into a new view model that serves as the binding context. When the popup
 * disappears, the view model's Answer is passed out through CallbackEvent.
 */
using QuavoNo.Helpers.GrialHelpers;
using QuavoNo.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupWithQuestionView
    {
        /// <summary>
        /// Raised from OnDisappearing, so subscribers get whatever Answer holds at that moment.
        /// </summary>
        public event EventHandler<bool> CallbackEvent;
        private readonly PopupWithQuestionViewModel _popupWithQuestionViewModel;

        public PopupWithQuestionView(string title, string message, string cancelText, string proceedText, Func<Task> noTask=null, Func<Task> yesTask=null, bool closeOnNoTask = true, bool closeOnYesTask = true)
        {
            InitializeComponent();

            _popupWithQuestionViewModel = new PopupWithQuestionViewModel();

            BindingContext = _popupWithQuestionViewModel;

            _popupWithQuestionViewModel.Title = title;
            _popupWithQuestionViewModel.ErrorMessage = message;
            _popupWithQuestionViewModel.CancelText = cancelText;
            _popupWithQuestionViewModel.ProceedText = proceedText;
            // Either task may be null, and both close flags default to true.
            _popupWithQuestionViewModel.YesTask = yesTask;
            _popupWithQuestionViewModel.NoTask = noTask;
            _popupWithQuestionViewModel.CloseOnNoTask = closeOnNoTask;
            _popupWithQuestionViewModel.CloseOnYesTask = closeOnYesTask;
        }

        protected override void OnDisappearing()
        {
            // With no subscribers, nothing is sent.
            CallbackEvent?.Invoke(this, _popupWithQuestionViewModel.Answer);
            base.OnDisappearing();
        }
    }
}
