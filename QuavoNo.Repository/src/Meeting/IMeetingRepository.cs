/*
 * Stores MeetingData records using only the shared base operations.
 */
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Meeting
{
    public interface IMeetingRepository : IBaseLiteDbRepository<MeetingData>
    {
    }
}
