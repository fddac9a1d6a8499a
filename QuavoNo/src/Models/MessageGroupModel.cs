/*
 * Wraps a GroupModel for the messages list by copying its Name and IconPath once, at construction.
 * Later changes to the group's name or icon do not reach this copy. IsImage is false when IconPath
 * is null or empty.
 */
using PRILEZO.Api.Client;

namespace QuavoNo.Models
{
    /// <summary>
    /// A chat group in the messages list.
    /// </summary>
    public class MessageGroupModel
    {
        public MessageGroupModel(GroupModel groupModel)
        {
            GroupModel = groupModel;
            Name = groupModel.Name;
            IconPath = groupModel.IconPath;
        }

        public GroupModel GroupModel { get; set; }
        public string Name { get; set; }
        public string GroupName => Name;
        public string IconPath { get; set; }
        public bool IsImage => !string.IsNullOrEmpty(IconPath);
        /// <summary>
        /// Each instance gets its own random GUID string, so two wrappers of the same group never
        /// share one.
        /// </summary>
        public string IdAnimation { get; set; } = System.Guid.NewGuid().ToString();
    }
}
