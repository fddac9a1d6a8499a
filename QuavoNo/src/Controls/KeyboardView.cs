using Xamarin.Forms;

namespace QuavoNo.Controls
{
    /// <summary>
    /// Root grid of chat pages; the iOS renderer lifts it above the soft keyboard.
    /// </summary>
    public class KeyboardView : Grid { }
}
