namespace Xamarin.Forms.StateSquid
{
    /// <summary>
    /// The content a StateLayout shows while its current state equals StateKey.
    /// </summary>
    public class StateView : ContentView
    {
        public static readonly BindableProperty StateKeyProperty =
            BindableProperty.Create(nameof(StateKey), typeof(State), typeof(StateView), State.None);

        public State StateKey
        {
            get => (State)GetValue(StateKeyProperty);
            set => SetValue(StateKeyProperty, value);
        }
    }
}
