/*
 * Attached property that turns CollectionView selection into a tap command. Setting the property
 * subscribes one static SelectionChanged handler. That handler reads the command back from the
 * sending view and runs it with the first selected item.
 */
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuavoNo.Behaviors
{
    /// <summary>
    /// Attached command run with the tapped item when a CollectionView's selection changes; the
    /// selection is then cleared so the same item can be tapped again.
    /// </summary>
    public static class ItemTappedCommandCollectionView
    {
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.CreateAttached("ItemTappedCommand", typeof(ICommand), typeof(ItemTappedCommandCollectionView), null,
                propertyChanged: OnItemTappedCommandChanged);

        public static ICommand GetItemTappedCommand(BindableObject bindable) => (ICommand)bindable.GetValue(ItemTappedCommandProperty);

        public static void SetItemTappedCommand(BindableObject bindable, ICommand value) => bindable.SetValue(ItemTappedCommandProperty, value);

        private static void OnItemTappedCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // On anything other than a CollectionView, the value is stored but has no effect.
            if (!(bindable is CollectionView collectionView))
                return;
            // Unsubscribing first keeps a single handler per view when the command is replaced; a
            // null command leaves the view unsubscribed.
            collectionView.SelectionChanged -= OnSelectionChanged;
            if (newValue != null)
                collectionView.SelectionChanged += OnSelectionChanged;
        }

        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var collectionView = (CollectionView)sender;
            var item = e.CurrentSelection?.FirstOrDefault();
            // Any change that carries no item, such as the clearing below, stops here without
            // running the command.
            if (item == null)
                return;
            var command = GetItemTappedCommand(collectionView);
            // Selection is cleared before the command runs, and only in single mode; in multiple
            // mode the selection is kept.
            if (collectionView.SelectionMode == SelectionMode.Single)
                collectionView.SelectedItem = null;
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }
    }
}
