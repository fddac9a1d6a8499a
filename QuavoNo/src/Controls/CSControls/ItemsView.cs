/*
 * Renders a bound collection as a row of views built from the template, and rebuilds every child
 * from scratch whenever ItemsSource, ItemTemplate or the collection's own contents change.
 * OnItemsSourceChanged moves the CollectionChanged subscription from the old collection to the new
 * one, and each change notification is posted to the main thread before Populate runs. Each built
 * view gets a tap recognizer that writes its item into SelectedItem, and that property's change
 * callback raises SelectedItemChanged.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// StackLayout showing one ItemTemplate view per item of ItemsSource; tapping an item makes
    /// it the SelectedItem and raises SelectedItemChanged.
    /// </summary>
    public class ItemsView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ItemsView), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ItemsView), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ItemsView), null, propertyChanged: (b, o, n) => ((ItemsView)b).Populate());

        public event EventHandler SelectedItemChanged;

        public ItemsView()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ItemsView)bindable;
            // Detaching from the old collection stops a replaced source from still rebuilding this
            // view when it changes.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= view.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += view.OnCollectionChanged;
            view.Populate();
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue) =>
            ((ItemsView)bindable).SelectedItemChanged?.Invoke(bindable, EventArgs.Empty);

        /// <summary>
        /// Collection changes may be raised off the UI thread, and Populate touches Children, so it
        /// is posted to the main thread.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Device.BeginInvokeOnMainThread(Populate);

        private void Populate()
        {
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                // A selector resolves a template for each item; a plain template is used as is for
                // every item.
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var content = template.CreateContent();
                // Content written as a ViewCell is unwrapped to its View; any other content that
                // is not a View fails the cast.
                var child = content is ViewCell cell ? cell.View : (View)content;
                child.BindingContext = item;
                var tap = new TapGestureRecognizer();
                // Reads BindingContext at tap time, which is the item unless something rebinds the
                // child later.
                tap.Tapped += (s, e) => SelectedItem = child.BindingContext;
                child.GestureRecognizers.Add(tap);
                Children.Add(child);
            }
        }
    }

    /// <summary>
    /// Same items view under a second name, used by the meetings page.
    /// </summary>
    public class ItemsView2 : ItemsView { }
}
