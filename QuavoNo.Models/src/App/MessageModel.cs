using System;
using QuavoNo.Models.Models.Message;

namespace QuavoNo.Models
{
    /// <summary>
    /// A chat message as shown in a conversation; IsReceived tells others' messages from the
    /// current user's own.
    /// </summary>
    public class MessageModel
    {
        public MessageModel(Message message, string currentUserId, bool isReceived)
        {
            Id = message.Id;
            UserId = message.UserId;
            Name = message.Name;
            Message = message.Text;
            MessageDateTime = message.TransactionTime;
            IsReceived = isReceived;
        }

        public string Id { get; set; }
        public string UserId { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public DateTimeOffset MessageDateTime { get; set; }
        public bool IsReceived { get; set; }
        public string NameDate => $"{Name} {MessageDateTime.ToLocalTime():dd MMM HH:mm}";
    }
}
