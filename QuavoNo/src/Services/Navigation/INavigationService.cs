/*
 * Declares view-model-first navigation, where each target is named by a ViewModelBase subtype or a
 * runtime Type and may take a parameter, a modal flag or a tag group. Back navigation, removal of
 * the current page from the stack and popups follow the same pattern, with popups also taking an
 * animation flag.
 */
using QuavoNo.ViewModels.Base;
using System;
using System.Threading.Tasks;

namespace QuavoNo.Services.Navigation
{
    public interface INavigationService
    {
        Task InitializeAsync();

        Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase;

        Task NavigateToAsync<TViewModel>(bool modal) where TViewModel : ViewModelBase;

        Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase;

        /// <summary>
        /// The tag group is nullable, so a parameter can be passed without one.
        /// </summary>
        Task NavigateToAsync<TViewModel>(object parameter, int? tagGroup) where TViewModel : ViewModelBase;

        Task NavigateToAsync<TViewModel>(object parameter, bool modal) where TViewModel : ViewModelBase;

        void RemoveCurrentPageFromStackAsync<TViewModel>(bool normal = true) where TViewModel : ViewModelBase;

        Task NavigateToAsync(Type viewModelType);

        Task NavigateToAsync(Type viewModelType, object parameter);

        Task NavigateBackAsync();

        Task NavigateBackAsync(bool modal);

        Task NavigateToPopupAsync<TViewModel>(bool animate) where TViewModel : ViewModelBase;

        Task NavigateToPopupAsync<TViewModel>(object parameter, bool animate = true) where TViewModel : ViewModelBase;
    }
}
