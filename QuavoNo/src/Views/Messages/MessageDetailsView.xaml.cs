/*
 * Forwards page appearance and disappearance to the binding context, and keeps the message list
 * scrolled to its newest item whenever "NEWMESSAGEADDED" is dispatched while the page is visible.
 */
using QuavoNo.Services.EventsManagement;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Messages;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Messages
{
    public partial class MessageDetailsView : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();

            (this.BindingContext as IHandleViewAppearing).OnViewAppearingAsync(this);

            // Registered on each appearance and removed by name in OnDisappearing, so the handler
            // is active only between the two.
            Locator.Instance.Resolve<IEventDispatcher>().AddEventListener("NEWMESSAGEADDED", (p) =>
            {
                var conversation = this.BindingContext as MessagesDetailsViewModel;

                // Scrolls to the last item of the view model's collection, without animation.
                this.CollectionView.ScrollTo(conversation.Collection.LastOrDefault(), -1, ScrollToPosition.MakeVisible, false);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            (this.BindingContext as IHandleViewDisappearing).OnViewDisappearingAsync(this);

            Locator.Instance.Resolve<IEventDispatcher>().RemoveEventListener("NEWMESSAGEADDED");
        }
    }
}
