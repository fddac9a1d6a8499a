/*
 * Stores and loads MeetingData records through the shared LiteDB base repository and adds no
 * members of its own.
 */
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Meeting
{
    public class MeetingRepository : BaseLiteDbRepository<MeetingData>, IMeetingRepository
    {
        public MeetingRepository()
        {
        }
    }
}
