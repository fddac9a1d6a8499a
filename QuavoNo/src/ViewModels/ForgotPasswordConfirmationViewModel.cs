/*
 * Confirmation popup that shows the message passed as navigation data and offers a way back to the
 * main view.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    public class ForgotPasswordConfirmationViewModel : ViewModelBase
    {
        public override string PageAnalytics { get { return "Forgot Password Confirmation View"; } }

        public override Task InitializeAsync(object navigationData)
        {
            // Non-string navigation data leaves Title null.
            Title = navigationData as string;

            return base.InitializeAsync(navigationData);
        }

        public IAsyncCommand GotoMainViewCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // The popup is closed before navigating to the main view.
                    CloseCommand.Execute(null);
                    await NavigationService.NavigateToAsync<MainViewModel>();
                });
            }
        }
    }
}
