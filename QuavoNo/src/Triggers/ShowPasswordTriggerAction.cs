using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace QuavoNo.Triggers
{
    /// <summary>
    /// Toggles HidePassword on each click of the eye button and swaps its glyph between ShowIcon
    /// and HideIcon (HideIcon while hidden); the password entry binds IsPassword to HidePassword.
    /// </summary>
    public class ShowPasswordTriggerAction : TriggerAction<ImageButton>, INotifyPropertyChanged
    {
        private bool hidePassword = true;

        public string ShowIcon { get; set; }

        public string HideIcon { get; set; }

        public bool HidePassword
        {
            get => hidePassword;
            set
            {
                if (hidePassword == value)
                    return;
                hidePassword = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void Invoke(ImageButton sender)
        {
            HidePassword = !HidePassword;
            if (sender.Source is FontImageSource glyph)
                glyph.Glyph = HidePassword ? HideIcon : ShowIcon;
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
