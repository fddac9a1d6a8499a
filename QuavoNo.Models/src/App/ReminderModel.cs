namespace QuavoNo.Models
{
    /// <summary>
    /// A reminder option; Value is the number of minutes before the start.
    /// </summary>
    public class ReminderModel : ObservableModel
    {
        private bool _isSelected;

        public ReminderModel(string name, int value, bool isSelected)
        {
            Name = name;
            Value = value;
            _isSelected = isSelected;
        }

        public string Name { get; set; }
        public int Value { get; set; }
        public bool IsSelected { get => _isSelected; set => Set(ref _isSelected, value); }
    }
}
