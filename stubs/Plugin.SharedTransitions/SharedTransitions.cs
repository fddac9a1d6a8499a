// Stands in for Plugin.SharedTransitions: the Transition attached properties that tag a view for a shared
// transition, and the navigation page with its per-page transition settings. Nothing is animated here.
using Xamarin.Forms;

namespace Plugin.SharedTransitions
{
    public static class Transition
    {
        public static readonly BindableProperty NameProperty = BindableProperty.CreateAttached("Name", typeof(string), typeof(Transition), null);
        public static readonly BindableProperty GroupProperty = BindableProperty.CreateAttached("Group", typeof(string), typeof(Transition), null);

        public static string GetName(BindableObject view) => (string)view.GetValue(NameProperty);
        public static void SetName(BindableObject view, string value) => view.SetValue(NameProperty, value);
        public static string GetGroup(BindableObject view) => (string)view.GetValue(GroupProperty);
        public static void SetGroup(BindableObject view, string value) => view.SetValue(GroupProperty, value);
    }

    /// <summary>
    /// The library's BackgroundAnimation has more kinds, among them Fade and the other slide
    /// directions; only these two exist here.
    /// </summary>
    public enum BackgroundAnimation { None, SlideFromRight }

    public class SharedTransitionNavigationPage : NavigationPage
    {
        public static readonly BindableProperty BackgroundAnimationProperty = BindableProperty.CreateAttached("BackgroundAnimation", typeof(BackgroundAnimation), typeof(SharedTransitionNavigationPage), BackgroundAnimation.None);
        public static readonly BindableProperty TransitionDurationProperty = BindableProperty.CreateAttached("TransitionDuration", typeof(long), typeof(SharedTransitionNavigationPage), 0L);
        public static readonly BindableProperty TransitionSelectedGroupProperty = BindableProperty.CreateAttached("TransitionSelectedGroup", typeof(string), typeof(SharedTransitionNavigationPage), null);

        public SharedTransitionNavigationPage(Page root) : base(root) { }

        public static BackgroundAnimation GetBackgroundAnimation(Page page) => (BackgroundAnimation)page.GetValue(BackgroundAnimationProperty);
        public static void SetBackgroundAnimation(Page page, BackgroundAnimation value) => page.SetValue(BackgroundAnimationProperty, value);
        public static long GetTransitionDuration(Page page) => (long)page.GetValue(TransitionDurationProperty);
        public static void SetTransitionDuration(Page page, long value) => page.SetValue(TransitionDurationProperty, value);
        public static string GetTransitionSelectedGroup(Page page) => (string)page.GetValue(TransitionSelectedGroupProperty);
        public static void SetTransitionSelectedGroup(Page page, string value) => page.SetValue(TransitionSelectedGroupProperty, value);
    }
}
