/*
 * Stores Message records and adds fetching and removing every message of one group by integer
 * group id.
 */
using System.Collections.Generic;
using QuavoNo.Models.Models.Message;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Messages
{
    public interface IMessagesRepository : IBaseLiteDbRepository<Message>
    {
        List<Message> GetMessagesByGroupId(int groupId);
        bool RemoveMessagesByGroupId(int groupId);
    }
}
