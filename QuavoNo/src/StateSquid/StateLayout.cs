/*
 * Adds two attached properties to a Layout<View>: a collection of StateView items and the current
 * State. Changing the state, or editing the default collection, calls Apply. Apply inserts the
 * matching StateView into the layout's Children, takes out the one it inserted before, and toggles
 * the visibility of the other children. A private attached property remembers which StateView is
 * currently inserted.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms.StateSquid
{
    /// <summary>
    /// Attached to a layout: while CurrentState is not None and one of StateViews has that
    /// StateKey, the layout shows only that view; otherwise its own children.
    /// </summary>
    public static class StateLayout
    {
        /// <summary>
        /// The default collection is created per layout on first read, with a handler that
        /// reapplies the state whenever a view is added or removed. A collection set through
        /// SetStateViews gets no such handler.
        /// </summary>
        public static readonly BindableProperty StateViewsProperty =
            BindableProperty.CreateAttached("StateViews", typeof(IList<StateView>), typeof(StateLayout), null,
                defaultValueCreator: bindable =>
                {
                    var views = new ObservableCollection<StateView>();
                    views.CollectionChanged += (s, e) => Apply(bindable as Layout<View>);
                    return views;
                });

        /// <summary>
        /// Setting the value it already holds raises no change, so Apply does not run again.
        /// </summary>
        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.CreateAttached("CurrentState", typeof(State), typeof(StateLayout), State.None,
                propertyChanged: (bindable, oldValue, newValue) => Apply(bindable as Layout<View>));

        private static readonly BindableProperty ShownViewProperty =
            BindableProperty.CreateAttached("ShownView", typeof(StateView), typeof(StateLayout), null);

        public static IList<StateView> GetStateViews(BindableObject bindable) => (IList<StateView>)bindable.GetValue(StateViewsProperty);

        public static void SetStateViews(BindableObject bindable, IList<StateView> value) => bindable.SetValue(StateViewsProperty, value);

        public static State GetCurrentState(BindableObject bindable) => (State)bindable.GetValue(CurrentStateProperty);

        public static void SetCurrentState(BindableObject bindable, State value) => bindable.SetValue(CurrentStateProperty, value);

        private static void Apply(Layout<View> layout)
        {
            if (layout == null)
                return;
            var state = GetCurrentState(layout);
            // Example: CurrentState Loading with StateViews [Error, Loading] picks the Loading
            // view. If no view is keyed Loading, stateView is null and the own children show
            // again.
            var stateView = state == State.None ? null : GetStateViews(layout).FirstOrDefault(v => v.StateKey == state);
            var shown = (StateView)layout.GetValue(ShownViewProperty);
            // The previous state view is removed only when a different view, or none, is to be
            // shown.
            if (shown != null && shown != stateView)
                layout.Children.Remove(shown);

            // The layout's own children stay in place and are only hidden while a state view shows.
            foreach (var child in layout.Children.Where(c => c != stateView).ToList())
                child.IsVisible = stateView == null;

            layout.SetValue(ShownViewProperty, stateView);
            // Stops here when nothing is to be shown or the right view is already in Children.
            if (stateView == null || stateView == shown)
                return;
            if (layout is Grid grid)
            {
                // Spans every row and column so the state view covers the whole grid. Max(1, …)
                // keeps the span valid for a grid without definitions.
                Grid.SetRowSpan(stateView, System.Math.Max(1, grid.RowDefinitions.Count));
                Grid.SetColumnSpan(stateView, System.Math.Max(1, grid.ColumnDefinitions.Count));
            }
            layout.Children.Add(stateView);
        }
    }
}
