using QuavoNo.Enums;

namespace QuavoNo.Models
{
    /// <summary>
    /// An entry of a chat's options menu; icon and title change when the option is toggled.
    /// </summary>
    public class MessageOptionTypeModel : ObservableModel
    {
        private string _icon;
        private string _title;

        public string Icon { get => _icon; set => Set(ref _icon, value); }
        public string Title { get => _title; set => Set(ref _title, value); }
        public eMessageOptionType MessageOptionType { get; set; }
    }
}
