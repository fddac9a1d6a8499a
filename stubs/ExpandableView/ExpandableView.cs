// Stands in for ExpandableView (namespace Expandable): a StackLayout that shows its PrimaryView and, while
// expanded, the view made from SecondaryViewTemplate; a tap on the primary view toggles it when touch is
// enabled, and each change is reported through StatusChanged. No expand animation is played here.
using System;
using Xamarin.Forms;

namespace Expandable
{
    public enum ExpandStatus { Expanding, Expanded, Collapsing, Collapsed }

    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(ExpandStatus status) => Status = status;

        public ExpandStatus Status { get; }
    }

    public class ExpandableView : StackLayout
    {
        public static readonly BindableProperty PrimaryViewProperty = BindableProperty.Create(nameof(PrimaryView), typeof(View), typeof(ExpandableView),
            propertyChanged: (b, o, n) => ((ExpandableView)b).OnPrimaryViewChanged((View)o, (View)n));
        public static readonly BindableProperty SecondaryViewTemplateProperty = BindableProperty.Create(nameof(SecondaryViewTemplate), typeof(DataTemplate), typeof(ExpandableView));
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(ExpandableView), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((ExpandableView)b).OnIsExpandedChanged((bool)n));
        public static readonly BindableProperty IsTouchToExpandEnabledProperty = BindableProperty.Create(nameof(IsTouchToExpandEnabled), typeof(bool), typeof(ExpandableView), true);
        /// <summary>
        /// Stored but never read here, so expanding and collapsing take effect at once whatever its
        /// value; in the library it is the length in milliseconds of the expand and collapse
        /// animation.
        /// </summary>
        public static readonly BindableProperty ExpandAnimationLengthProperty = BindableProperty.Create(nameof(ExpandAnimationLength), typeof(uint), typeof(ExpandableView), 0u);

        private readonly TapGestureRecognizer _tap;
        private View _secondaryView;

        public ExpandableView()
        {
            Spacing = 0;
            _tap = new TapGestureRecognizer { Command = new Command(() => { if (IsTouchToExpandEnabled) IsExpanded = !IsExpanded; }) };
        }

        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        public View PrimaryView { get => (View)GetValue(PrimaryViewProperty); set => SetValue(PrimaryViewProperty, value); }
        public DataTemplate SecondaryViewTemplate { get => (DataTemplate)GetValue(SecondaryViewTemplateProperty); set => SetValue(SecondaryViewTemplateProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public bool IsTouchToExpandEnabled { get => (bool)GetValue(IsTouchToExpandEnabledProperty); set => SetValue(IsTouchToExpandEnabledProperty, value); }
        public uint ExpandAnimationLength { get => (uint)GetValue(ExpandAnimationLengthProperty); set => SetValue(ExpandAnimationLengthProperty, value); }

        private void OnPrimaryViewChanged(View oldView, View newView)
        {
            if (oldView != null)
            {
                oldView.GestureRecognizers.Remove(_tap);
                Children.Remove(oldView);
            }
            if (newView != null)
            {
                newView.GestureRecognizers.Add(_tap);
                Children.Insert(0, newView);
            }
        }

        private void OnIsExpandedChanged(bool expanded)
        {
            StatusChanged?.Invoke(this, new StatusChangedEventArgs(expanded ? ExpandStatus.Expanding : ExpandStatus.Collapsing));
            if (expanded && _secondaryView == null && SecondaryViewTemplate?.CreateContent() is View view)
                Children.Add(_secondaryView = view);
            if (_secondaryView != null)
                _secondaryView.IsVisible = expanded;
            StatusChanged?.Invoke(this, new StatusChangedEventArgs(expanded ? ExpandStatus.Expanded : ExpandStatus.Collapsed));
        }
    }
}
