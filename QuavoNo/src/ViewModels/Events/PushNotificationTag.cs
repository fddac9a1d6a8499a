using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace QuavoNo.ViewModels.Events
{
    /// <summary>
    /// One attendee category of an event offered as a push notification tag.
    /// </summary>
    public class PushNotificationTag : ReactiveObject
    {
        public PushNotificationTag(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }

        public string Name { get; }

        [Reactive] public bool Selected { get; set; }
    }
}
