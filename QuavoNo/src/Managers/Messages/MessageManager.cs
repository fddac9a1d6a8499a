using System;
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models;
using QuavoNo.Models.Models.Message;
using QuavoNo.Repository.Messages;

namespace QuavoNo.Managers.Messages
{
    /// <summary>
    /// Keeps chat messages on the device, per group.
    /// </summary>
    public class MessageManager : IMessageManager
    {
        private readonly IMessagesRepository messagesRepository;

        public MessageManager(IMessagesRepository messagesRepository)
        {
            this.messagesRepository = messagesRepository;
        }

        /// <summary>
        /// Messages whose sender is not userId are marked as received.
        /// </summary>
        public List<MessageModel> GetMessages(int groupId, string userId)
        {
            return messagesRepository.GetMessagesByGroupId(groupId)
                                     .Select(message => new MessageModel(message, userId, message.UserId != userId))
                                     .ToList();
        }

        public bool RemoveMessages(int groupId) => messagesRepository.RemoveMessagesByGroupId(groupId);

        /// <summary>
        /// A message keeps the server's item id as its key; one not yet stored by the server gets
        /// a new key.
        /// </summary>
        public bool SaveMessage(Message message)
        {
            if (string.IsNullOrEmpty(message.Id))
                message.Id = message.MessageItemId > 0 ? message.MessageItemId.ToString() : Guid.NewGuid().ToString();
            return messagesRepository.Create(message);
        }

        public bool SaveMessages(List<Message> messages) => messages.All(SaveMessage);
    }
}
