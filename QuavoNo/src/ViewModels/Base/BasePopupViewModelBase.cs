/*
 * Popup view model that takes its title and error text from a string dictionary passed as
 * navigation data, then defers to the base initialization.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ReactiveUI;
using Xamarin.Forms;

namespace QuavoNo.ViewModels.Base
{
    public abstract class BasePopupViewModelBase : ViewModelBase
    {
        #region UI Visibility

        private string _errorMessage;
        public string ErrorMessage
        {
            get => _errorMessage;
            set => this.RaiseAndSetIfChanged(ref _errorMessage, value);
        }

        #endregion

        #region Initialize

        public override Task InitializeAsync(object navigationData)
        {
            // Both keys must be present; a missing one makes the indexer throw.
            if (navigationData is Dictionary<string, string> args)
            {
                Title = args["title"];
                ErrorMessage = args["errorMessage"];
            }

            return base.InitializeAsync(navigationData);
        }
        #endregion
    }
}
