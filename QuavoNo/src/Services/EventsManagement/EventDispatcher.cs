/*
 * Keeps a map from event name to the list of callbacks registered under it. AddEventListener
 * appends a callback, EmitEvent runs every callback for a name in registration order with the
 * given data, and RemoveEventListener drops a name with all its callbacks at once. A name must be
 * registered before it can be emitted or removed; otherwise an ArgumentException is thrown, as it
 * is for null or empty names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavoNo.Services.EventsManagement
{
    public class EventDispatcher : IEventDispatcher
    {
        internal Dictionary<string, List<Action<object>>> _events;

        public EventDispatcher()
        {
            _events = new Dictionary<string, List<Action<object>>>();
        }

        public void AddEventListener(string eventIdentifier, Action<object> eventHandler)
        {
            if (string.IsNullOrEmpty(eventIdentifier))
            {
                throw new ArgumentException(@"Event Identifier cannot be a null or empty string.");
            }

            // The first listener for a name creates its list and later ones append to it, so the
            // same handler added twice runs twice per emit.
            if (!_events.TryGetValue(eventIdentifier, out _))
            {
                var eventHandlerList = new List<Action<object>> { eventHandler };
                _events.Add(eventIdentifier, eventHandlerList);
            }
            else
            {
                var eventHandlerList = _events[eventIdentifier];
                eventHandlerList.Add(eventHandler);
                _events[eventIdentifier] = eventHandlerList;
            }
        }

        public void EmitEvent(string eventIdentifier, object data = null)
        {
            if (string.IsNullOrEmpty(eventIdentifier))
            {
                throw new ArgumentException(@"Event Identifier cannot be a null or empty string.");
            }

            if (!_events.TryGetValue(eventIdentifier, out var eventHandlerList))
            {
                throw new ArgumentException($"Event Identifier: {eventIdentifier} is not registered.");
            }

            // Handlers run synchronously on the caller's thread, and an exception in one stops the
            // ones after it.
            foreach (var eventHandler in eventHandlerList)
            {
                eventHandler.Invoke(data);
            }
        }

        public void RemoveEventListener(string eventIdentifier)
        {
            if (string.IsNullOrEmpty(eventIdentifier))
            {
                throw new ArgumentException(@"Event Identifier cannot be a null or empty string.");
            }

            if (!_events.Keys.Any(x => x == eventIdentifier))
            {
                throw new ArgumentException($"Event Identifier: {eventIdentifier} is not registered.");
            }

            _events.Remove(eventIdentifier);
        }
    }
}
