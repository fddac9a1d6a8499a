/*
 * Kinds of app screen that a section or an activity can open. Each member is pinned to an explicit
 * number from 0 to 33, so reordering the members leaves their numbers unchanged.
 * SectionTitle.PageType and Activity.ActivityType hold this value.
 */
namespace QuavoNo.Models.Enums
{
    public enum PageType
    {
        GridPage = 0,
        EventOverView = 1,
        EventInfo = 2,
        Session = 3,
        Speaker = 4,
        Organization = 5,
        Photo = 6,
        Video = 7,
        ActivityFeed = 8,
        Survey = 9,
        LivePoll = 10,
        Attendee = 11,
        Map = 12,
        Pdf = 13,
        FAQ = 14,
        Pages = 15,
        AttendeeDocuments = 16,
        AttendeeItinerary = 17,
        Meeting = 18,
        Home = 19,
        Search = 20,
        MyEvents = 21,
        MyProfile = 22,
        SignOut = 23,
        EventHome = 24,
        Settings = 25,
        About = 26,
        AttendeeDetails = 27,
        EventReadDetailsPage = 28,
        EventWatchDetailsView = 29,
        FaqDetails = 30,
        FloatingGrid = 31,
        SessionInfo = 32,
        SocialPhotoDetails = 33
    }
}
