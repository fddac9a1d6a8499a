// Stands in for the Sharpnado collection view behind xmlns "http://sharpnado.com": Xamarin.Forms'
// CollectionView with the item size, spacing, layout and drag settings, and a TapCommand run with the item
// chosen; DraggableViewCell is the ViewCell its item templates use. Nothing is drawn or dragged here.
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://sharpnado.com", "Sharpnado.CollectionView")]

namespace Sharpnado.CollectionView
{
    public static class Initializer
    {
        // The logging flags only concern the platform renderers, which are not here.
        public static void Initialize(bool loggerEnable, bool debugLogEnable) { }
    }

    public enum CollectionViewLayout { Vertical }

    public class CollectionView : Xamarin.Forms.CollectionView
    {
        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(CollectionView), 0d);
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(int), typeof(CollectionView), 0);
        public static readonly BindableProperty CollectionLayoutProperty = BindableProperty.Create(nameof(CollectionLayout), typeof(CollectionViewLayout), typeof(CollectionView), CollectionViewLayout.Vertical);
        public static readonly BindableProperty EnableDragAndDropProperty = BindableProperty.Create(nameof(EnableDragAndDrop), typeof(bool), typeof(CollectionView), false);
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(CollectionView));

        public double ItemHeight { get => (double)GetValue(ItemHeightProperty); set => SetValue(ItemHeightProperty, value); }
        public int ItemSpacing { get => (int)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
        public CollectionViewLayout CollectionLayout { get => (CollectionViewLayout)GetValue(CollectionLayoutProperty); set => SetValue(CollectionLayoutProperty, value); }
        public bool EnableDragAndDrop { get => (bool)GetValue(EnableDragAndDropProperty); set => SetValue(EnableDragAndDropProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }

        public CollectionView()
        {
            // A tap selects the item: the command runs with it and the selection is cleared again.
            SelectionMode = SelectionMode.Single;
            SelectionChanged += (s, e) =>
            {
                if (SelectedItem == null) return;
                var item = SelectedItem;
                SelectedItem = null;
                if (TapCommand?.CanExecute(item) == true) TapCommand.Execute(item);
            };
        }
    }

    public class DraggableViewCell : ViewCell { }
}
