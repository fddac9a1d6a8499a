using System;

namespace QuavoNo.Services.EventsManagement
{
    /// <summary>
    /// String-keyed publish and subscribe for events inside the app.
    /// </summary>
    public interface IEventDispatcher
    {
        /// <summary>
        /// Subscribes a delegate that will be executed when the targeted event is triggered.
        /// </summary>
        /// <param name="eventIdentifier">The event to subscribe to.</param>
        /// <param name="eventHandler">The delegate that will be executed when the event is triggered.</param>
        void AddEventListener(string eventIdentifier, Action<object> eventHandler);

        /// <summary>
        /// Unsubscribes a delegate from the targeted event.
        /// </summary>
        /// <param name="eventIdentifier">The event to unsubscribe from.</param>
        void RemoveEventListener(string eventIdentifier);

        /// <summary>
        /// Triggers an event and executes the associated delegates.
        /// </summary>
        /// <param name="eventIdentifier">The event to trigger.</param>
        /// <param name="data">Data the associated delegates may require.</param>
        void EmitEvent(string eventIdentifier, object data = null);
    }
}
