/*
 * Password popup for entering an event. The expected password comes through the constructor, and
 * AccessPasswordCommand compares the typed password against it.
 */
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class PopupWithEntryViewModel : BasePopupViewModelBase
    {
        #region Properties

        private readonly string eventPassword;
        private string _password;

        public override string PageAnalytics => "Event password Popup View";


        public string Password
        {
            get => _password;
            set
            {
                this.RaiseAndSetIfChanged(ref _password, value);
            }
        }

        #endregion

        public PopupWithEntryViewModel(string eventPassword)
        {
            this.eventPassword = eventPassword;
            // Starting at empty keeps Password non-null for the Equals call in the command.
            Password = string.Empty;
        }


        #region Methods
            
        public ICommand AccessPasswordCommand =>
            new Command(() =>
            {
                // The comparison ignores case in the current culture, so abc matches ABC. A match
                // closes the popup; a miss only sets ShowError and the popup stays open.
                if (Password.Equals(eventPassword, StringComparison.CurrentCultureIgnoreCase))
                {
                    CloseCommand.Execute(null);
                }
                else
                {
                    ShowError = true;
                }
            });


        #endregion
    }
}
