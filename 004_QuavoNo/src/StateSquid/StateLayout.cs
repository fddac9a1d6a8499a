using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms.StateSquid
{
    /// <summary>
    /// Attached to a layout: while CurrentState is not None and one of StateViews has that
    /// StateKey, the layout shows only that view; otherwise its own children come back.
    /// </summary>
    public static class StateLayout
    {
        public static readonly BindableProperty StateViewsProperty =
            BindableProperty.CreateAttached("StateViews", typeof(IList<StateView>), typeof(StateLayout), null,
                defaultValueCreator: bindable =>
                {
                    var views = new ObservableCollection<StateView>();
                    views.CollectionChanged += (s, e) => Apply(bindable as Layout<View>);
                    return views;
                });

        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.CreateAttached("CurrentState", typeof(State), typeof(StateLayout), State.None,
                propertyChanged: (bindable, oldValue, newValue) => Apply(bindable as Layout<View>));

        private static readonly BindableProperty SavedChildrenProperty =
            BindableProperty.CreateAttached("SavedChildren", typeof(List<View>), typeof(StateLayout), null);

        public static IList<StateView> GetStateViews(BindableObject bindable) => (IList<StateView>)bindable.GetValue(StateViewsProperty);

        public static void SetStateViews(BindableObject bindable, IList<StateView> value) => bindable.SetValue(StateViewsProperty, value);

        public static State GetCurrentState(BindableObject bindable) => (State)bindable.GetValue(CurrentStateProperty);

        public static void SetCurrentState(BindableObject bindable, State value) => bindable.SetValue(CurrentStateProperty, value);

        private static void Apply(Layout<View> layout)
        {
            if (layout == null)
                return;
            var state = GetCurrentState(layout);
            var stateView = state == State.None ? null : GetStateViews(layout).FirstOrDefault(v => v.StateKey == state);
            var saved = (List<View>)layout.GetValue(SavedChildrenProperty);

            if (stateView == null)
            {
                if (saved == null)
                    return;
                layout.Children.Clear();
                foreach (var child in saved)
                    layout.Children.Add(child);
                layout.SetValue(SavedChildrenProperty, null);
                return;
            }

            if (saved == null)
                layout.SetValue(SavedChildrenProperty, layout.Children.ToList());
            layout.Children.Clear();
            layout.Children.Add(stateView);
            if (layout is Grid)
            {
                Grid.SetRowSpan(stateView, System.Math.Max(1, ((Grid)layout).RowDefinitions.Count));
                Grid.SetColumnSpan(stateView, System.Math.Max(1, ((Grid)layout).ColumnDefinitions.Count));
            }
        }
    }
}
