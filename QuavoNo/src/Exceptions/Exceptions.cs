/*
 * Exception types that let callers tell failures apart by type: no connection, a user-facing
 * failure that may carry a chat group, a permission refusal and a closed event.
 */
using System;
using QuavoNo.Models;

namespace QuavoNo.Exceptions
{
    public class NotConnectedException : Exception
    {
        /// <summary>
        /// The message is fixed, so callers throw it without passing text.
        /// </summary>
        public NotConnectedException() : base("No internet connection. Please check your connection and try again.") { }
    }

    /// <summary>
    /// A failure the user can act on; eventAttendeeGroupModel carries the chat to offer, if any.
    /// </summary>
    public class FlockException : Exception
    {
        /// <summary>
        /// Built this way, the message is the default one and eventAttendeeGroupModel stays null.
        /// </summary>
        public FlockException() { }

        public FlockException(string message, EventAttendeeGroupModel eventAttendeeGroupModel) : base(message)
        {
            this.eventAttendeeGroupModel = eventAttendeeGroupModel;
        }

        /// <summary>
        /// Read-only, so only the two-argument constructor sets it.
        /// </summary>
        public EventAttendeeGroupModel eventAttendeeGroupModel { get; }
    }

    public class FlockPermissionException : Exception
    {
        public FlockPermissionException(string message) : base(message) { }
    }

    public class FlockEventClosedException : Exception
    {
        public FlockEventClosedException(string message) : base(message) { }
    }
}
