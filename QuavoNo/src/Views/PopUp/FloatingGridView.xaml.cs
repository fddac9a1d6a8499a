/*
 * Code-behind for a XAML-defined view compiled at build time; its constructor only loads that
 * markup.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using AsyncAwaitBestPractices.MVVM;
using FFImageLoading.Forms;
using QuavoNo.Controls;
using QuavoNo.Views.Messages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingGridView
    {
        public FloatingGridView()
        {
            // Builds the elements declared in XAML, so any code touching named elements must come
            // after this call.
            InitializeComponent();
        }
    }
}
