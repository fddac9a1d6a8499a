/*
 * Declares per-group message storage: saving one or many messages, removing a group's messages,
 * and reading them as models for a user.
 */
using QuavoNo.Models;
using QuavoNo.Models.Models.Message;
using System.Collections.Generic;

namespace QuavoNo.Managers.Messages
{
    public interface IMessageManager
    {
        List<MessageModel> GetMessages(int groupId, string userId);
        bool SaveMessage(Message message);
        bool RemoveMessages(int groupId);
        bool SaveMessages(List<Message> messages);
    }
}
