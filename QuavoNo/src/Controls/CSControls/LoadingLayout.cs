/*
 * Lets any Layout<View> swap its contents for a loading or empty-state view through attached
 * properties. Each of the four public properties runs Update, which removes the previous overlay,
 * picks a template with loading ahead of empty, hides or reshows the layout's children and adds a
 * freshly built overlay. The current overlay is remembered for each layout in the private Overlay
 * property so the next Update can remove it.
 */
using System.Linq;
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// Attached to a layout: while IsLoading it shows LoadingTemplate, else while IsEmpty
    /// EmptyTemplate, over its own children, which are hidden meanwhile.
    /// </summary>
    public static class LoadingLayout
    {
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.CreateAttached("IsLoading", typeof(bool), typeof(LoadingLayout), false, BindingMode.TwoWay, propertyChanged: Update);

        public static readonly BindableProperty IsEmptyProperty =
            BindableProperty.CreateAttached("IsEmpty", typeof(bool), typeof(LoadingLayout), false, propertyChanged: Update);

        public static readonly BindableProperty LoadingTemplateProperty =
            BindableProperty.CreateAttached("LoadingTemplate", typeof(DataTemplate), typeof(LoadingLayout), null, propertyChanged: Update);

        public static readonly BindableProperty EmptyTemplateProperty =
            BindableProperty.CreateAttached("EmptyTemplate", typeof(DataTemplate), typeof(LoadingLayout), null, propertyChanged: Update);

        /// <summary>
        /// Private store for the overlay view added by the last Update; it is not exposed, so only
        /// Update adds or removes it.
        /// </summary>
        private static readonly BindableProperty OverlayProperty =
            BindableProperty.CreateAttached("Overlay", typeof(View), typeof(LoadingLayout), null);

        public static bool GetIsLoading(BindableObject b) => (bool)b.GetValue(IsLoadingProperty);
        public static void SetIsLoading(BindableObject b, bool value) => b.SetValue(IsLoadingProperty, value);
        public static bool GetIsEmpty(BindableObject b) => (bool)b.GetValue(IsEmptyProperty);
        public static void SetIsEmpty(BindableObject b, bool value) => b.SetValue(IsEmptyProperty, value);
        public static DataTemplate GetLoadingTemplate(BindableObject b) => (DataTemplate)b.GetValue(LoadingTemplateProperty);
        public static void SetLoadingTemplate(BindableObject b, DataTemplate value) => b.SetValue(LoadingTemplateProperty, value);
        public static DataTemplate GetEmptyTemplate(BindableObject b) => (DataTemplate)b.GetValue(EmptyTemplateProperty);
        public static void SetEmptyTemplate(BindableObject b, DataTemplate value) => b.SetValue(EmptyTemplateProperty, value);

        private static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            // Any other target is ignored, since there is no View children list to manage.
            if (!(bindable is Layout<View> layout))
                return;
            var old = (View)layout.GetValue(OverlayProperty);
            if (old != null)
                layout.Children.Remove(old);

            // Example: with IsLoading and IsEmpty both true, LoadingTemplate is picked; with both
            // false the result is null and the normal content shows.
            var template = GetIsLoading(layout) ? GetLoadingTemplate(layout) : GetIsEmpty(layout) ? GetEmptyTemplate(layout) : null;
            // ToList takes a snapshot of the children; with no template every child is made
            // visible, whatever IsVisible it had before.
            foreach (var child in layout.Children.ToList())
                child.IsVisible = template == null;

            // A template whose root is not a View yields no overlay, yet the children stay hidden.
            var overlay = template?.CreateContent() as View;
            layout.SetValue(OverlayProperty, overlay);
            if (overlay == null)
                return;
            if (layout is Grid grid)
            {
                // The overlay spans the whole grid; Max keeps each span at least 1, since a Grid
                // with no definitions reports a count of 0.
                Grid.SetRowSpan(overlay, System.Math.Max(1, grid.RowDefinitions.Count));
                Grid.SetColumnSpan(overlay, System.Math.Max(1, grid.ColumnDefinitions.Count));
            }
            layout.Children.Add(overlay);
        }
    }
}
