/*
 * Reads and removes Message records by their integer GroupId.
 */
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models.Models.Message;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Messages
{
    public class MessagesRepository : BaseLiteDbRepository<Message>, IMessagesRepository
    {
        public List<Message> GetMessagesByGroupId(int groupId)
        {
            // ToList runs the query at once and yields an empty list when no message has that
            // GroupId.
            return FindByCondition(r => r.GroupId == groupId).ToList();
        }

        public bool RemoveMessagesByGroupId(int groupId)
        {
            // Removes every message with that GroupId in one call.
            return Delete((r) => r.GroupId == groupId);
        }
    }
}
