using Xamarin.Forms;

namespace QuavoNo.Controls
{
    // Inputs whose platform renderers draw no border or underline.
    public class BorderlessEntry : Entry { }

    public class BorderlessEditor : Editor { }

    public class BorderlessDatePicker : DatePicker { }

    public class BorderlessTimePicker : TimePicker { }
}
