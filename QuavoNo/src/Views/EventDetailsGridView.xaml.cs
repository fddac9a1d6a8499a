/*
 * Xamarin.Forms page that hands its appearing and disappearing events to its binding context when
 * that context implements the matching handler interface, and fades a top label as the coordinator
 * layout scrolls.
 */
using Xamarin.Forms.Xaml;
using System;
using Shiny;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Plugin.SharedTransitions;
using QuavoNo.Services;
using QuavoNo.ViewModels.Base;
using System.Reactive.Linq;
using QuavoNo.Models;
using ReactiveUI;
using Humanizer;
using QuavoNo.Services.Base;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using CoordinatorLayout.XamarinForms;

namespace QuavoNo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetailsGridView : ContentPage
    {
        public EventDetailsGridView() { InitializeComponent(); }
        /// <summary>
        /// The null-conditional call skips a binding context that does not implement the interface,
        /// so the page still works with any view model.
        /// </summary>
        protected override async void OnAppearing() { (BindingContext as IHandleViewAppearing)?.OnViewAppearingAsync(this); }
        protected override async void OnDisappearing() { (BindingContext as IHandleViewDisappearing)?.OnViewDisappearingAsync(this); }
        void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e) { }
        void OnCoordinatorLayoutOnExpansionEventHandler(object sender, ExpansionEventArgs e) { }
        void OnCoordinatorLayoutOnScrollEventHandler(object sender, ScrollEventArgs e)
        {
            // Opacity tracks scroll progress directly, so a progress of 0.5 leaves the label half
            // transparent.
            topLabel.Opacity = e.Progress;
        }

    }
}
