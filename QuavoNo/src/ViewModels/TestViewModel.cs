/*
 * A test screen with a fixed seven-day strip and console-logging commands. InitializeAsync fills
 * Dates with Monday 10 to Sunday 16, with Monday marked selected. ChangeDateSelectedCommand clears
 * every flag and then marks whatever Date holds. Profile is a plain title/value pair held in the
 * Profile collection.
 */
using QuavoNo.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Models;
using ReactiveUI;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    /// <summary>
    /// A title and value pair for one row in the Profile collection.
    /// </summary>
    public class Profile
    {
        public string Title { get; set; }
        public string Value { get; set; }
    }
    public class TestViewModel : ViewModelBase
    {
        private ObservableCollection<CalendarDate> _dates;
        private CalendarDate _date;
        private ObservableCollection<Profile> _profile;

        /// <summary>
        /// Date starts as an empty CalendarDate, so ChangeDateSelectedCommand has an object to mark
        /// even before the view assigns one.
        /// </summary>
        public TestViewModel()
        {
            Date = new CalendarDate();
        }

        public override string PageAnalytics => "Test View";

        public ObservableCollection<CalendarDate> Dates
        {
            get => _dates;
            set => this.RaiseAndSetIfChanged(ref _dates, value);
        }

        public CalendarDate Date
        {
            get => _date;
            set => this.RaiseAndSetIfChanged(ref _date, value);
        }

        public ObservableCollection<Profile> Profile {
            get => _profile;
            set => this.RaiseAndSetIfChanged(ref _profile, value);
        }

        public ICommand OnCommand => new Command(() => { System.Console.WriteLine("On command executred"); });

        /// <summary>
        /// Dates is replaced on each call, so reinitialising resets the strip to Monday selected.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            Dates = new ObservableCollection<CalendarDate>();

            Dates.Add(new CalendarDate()
            {
                DayShortName = "MON", Day = 10, Selected = true
            });
            
            Dates.Add(new CalendarDate()
            {
                DayShortName = "TUE", Day = 11, Selected = false
            });
            
            Dates.Add(new CalendarDate()
            {
                DayShortName = "WED", Day = 12, Selected = false
            });
            
            Dates.Add(new CalendarDate()
            {
                DayShortName = "THUR", Day = 13, Selected = false
            });
            
            Dates.Add(new CalendarDate()
            {
                DayShortName = "FRI", Day = 14, Selected = false
            });
            
            Dates.Add(new CalendarDate()
            {
                DayShortName = "SAT", Day = 15, Selected = false
            });
            
            Dates.Add(new CalendarDate()
            {
                DayShortName = "SUN", Day = 16, Selected = false
            });

            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// The flags are cleared on all seven dates first, then the one held in Date is set, so at
        /// most one of them stays selected.
        /// </summary>
        public ICommand ChangeDateSelectedCommand => new Command<CalendarDate>(date =>
        {
            foreach (var w in Dates)
            {
                w.Selected = false;
            }

            Date.Selected = true;
        });

            public ICommand OffCommand => new Command(() => { System.Console.WriteLine("Off command executred"); });
    }
}
