// Stands in for Sharpnado.Tabs: the tab bar (TabHostView and its BottomTabItems) that reports the selected
// index, and the ViewSwitcher that shows the child at that index, creating a LazyView's view when it is
// first shown. Tabs are not drawn here.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Sharpnado.Tabs
{
    public static class Initializer
    {
        // The logging flags only concern the platform renderers, which are not here.
        public static void Initialize(bool loggerEnable, bool debugLogEnable) { }
    }

    public enum TabType { Fixed }

    public class TabHostView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabHostView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((TabHostView)b).SelectedTabIndexChanged?.Invoke(b, new SelectedPositionChangedEventArgs((int)n)));
        public static readonly BindableProperty IsSegmentedProperty = BindableProperty.Create(nameof(IsSegmented), typeof(bool), typeof(TabHostView), false);
        public static readonly BindableProperty TabTypeProperty = BindableProperty.Create(nameof(TabType), typeof(TabType), typeof(TabHostView), TabType.Fixed);

        public event EventHandler<SelectedPositionChangedEventArgs> SelectedTabIndexChanged;

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public bool IsSegmented { get => (bool)GetValue(IsSegmentedProperty); set => SetValue(IsSegmentedProperty, value); }
        public TabType TabType { get => (TabType)GetValue(TabTypeProperty); set => SetValue(TabTypeProperty, value); }
        public ObservableCollection<BottomTabItem> Tabs { get; } = new ObservableCollection<BottomTabItem>();
    }

    public class BottomTabItem : ContentView
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(BottomTabItem));
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(BottomTabItem));
        public static readonly BindableProperty SelectedTabColorProperty = BindableProperty.Create(nameof(SelectedTabColor), typeof(Color), typeof(BottomTabItem), Color.Default);
        public static readonly BindableProperty UnselectedLabelColorProperty = BindableProperty.Create(nameof(UnselectedLabelColor), typeof(Color), typeof(BottomTabItem), Color.Default);
        public static readonly BindableProperty UnselectedIconColorProperty = BindableProperty.Create(nameof(UnselectedIconColor), typeof(Color), typeof(BottomTabItem), Color.Default);
        public static readonly BindableProperty LabelSizeProperty = BindableProperty.Create(nameof(LabelSize), typeof(double), typeof(BottomTabItem), 0d);
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(BottomTabItem), 0d);
        public static readonly BindableProperty IsTextVisibleProperty = BindableProperty.Create(nameof(IsTextVisible), typeof(bool), typeof(BottomTabItem), true);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(BottomTabItem));

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }
        public Color SelectedTabColor { get => (Color)GetValue(SelectedTabColorProperty); set => SetValue(SelectedTabColorProperty, value); }
        public Color UnselectedLabelColor { get => (Color)GetValue(UnselectedLabelColorProperty); set => SetValue(UnselectedLabelColorProperty, value); }
        public Color UnselectedIconColor { get => (Color)GetValue(UnselectedIconColorProperty); set => SetValue(UnselectedIconColorProperty, value); }
        public double LabelSize { get => (double)GetValue(LabelSizeProperty); set => SetValue(LabelSizeProperty, value); }
        public double IconSize { get => (double)GetValue(IconSizeProperty); set => SetValue(IconSizeProperty, value); }
        public bool IsTextVisible { get => (bool)GetValue(IsTextVisibleProperty); set => SetValue(IsTextVisibleProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
    }

    public class ViewSwitcher : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(ViewSwitcher), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((ViewSwitcher)b).ShowSelected());
        /// <summary>
        /// Animate is stored but never read, so ShowSelected only switches visibility, where
        /// Sharpnado's ViewSwitcher animates the change when it is set.
        /// </summary>
        public static readonly BindableProperty AnimateProperty = BindableProperty.Create(nameof(Animate), typeof(bool), typeof(ViewSwitcher), false);

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public bool Animate { get => (bool)GetValue(AnimateProperty); set => SetValue(AnimateProperty, value); }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (var i = 0; i < Children.Count; i++)
            {
                Children[i].IsVisible = i == SelectedIndex;
                if (i == SelectedIndex && Children[i] is ILazyView lazy)
                    lazy.LoadView();
            }
        }
    }

    internal interface ILazyView
    {
        void LoadView();
    }

    public class LazyView<TView> : ContentView, ILazyView where TView : View, new()
    {
        /// <summary>
        /// Stored but never read: LoadView creates the view at once, where Sharpnado's LazyView
        /// shows an activity indicator while the view loads.
        /// </summary>
        public static readonly BindableProperty UseActivityIndicatorProperty = BindableProperty.Create(nameof(UseActivityIndicator), typeof(bool), typeof(LazyView<TView>), false);

        public bool UseActivityIndicator { get => (bool)GetValue(UseActivityIndicatorProperty); set => SetValue(UseActivityIndicatorProperty, value); }

        public void LoadView()
        {
            if (Content == null)
                Content = new TView();
        }
    }
}
