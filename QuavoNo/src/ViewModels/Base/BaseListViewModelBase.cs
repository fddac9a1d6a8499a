/*
 * Base for list screens that keep the full data in ReferenceResults, narrow it by free-text search
 * over named properties, and group items by first letter or by day. Property values are read by
 * name through reflection on each item's runtime type, so an unknown name gives no match or the
 * fallback group. Setting SearchTerm runs whatever SearchCommand a subclass assigns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.Models.Models.Customizations;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Xamarin.Forms;

namespace QuavoNo.ViewModels.Base
{
    public abstract class BaseListViewModelBase<T> : ViewModelBase where T : class
    {
        public BaseListViewModelBase()
        {
            Collection = new ObservableCollection<T>();
            ReferenceResults = new List<T>();
        }
        public virtual void LoadData(IEnumerable<T> list)
        {
        }

        [Reactive] public PageOrderBy PageOrderBy { get; set; }

        [Reactive] public ObservableCollection<T> Collection { get; set; }
        protected IEnumerable<T> ReferenceResults { get; set; }
        private string _searchTerm;
        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                // Runs only once a subclass has assigned SearchCommand; earlier changes are stored
                // but search nothing.
                this.RaiseAndSetIfChanged(ref _searchTerm, value);
                if (SearchCommand != null)
                    SearchCommand.Execute(_searchTerm);
            }
        }

        protected IEnumerable<T> Search(string searchWord, IEnumerable<T> items, params string[] propertiesToSearch)
        {
            try
            {
                if (string.IsNullOrEmpty(searchWord) || !items.AnyOrNull()) return items;

                // Each space-separated token narrows the previous result, so tokens combine as AND
                // and properties as OR: for "team lunch" on Title, an item stays only if its
                // lowercased Title contains both words. Distinct removes the repeats SelectMany
                // makes by running the filter once per property name.
                return searchWord.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim())
                    .Aggregate(items, (current, token) => propertiesToSearch.SelectMany(s => current.Where(p =>
                            propertiesToSearch.Any(ps =>
                                p.GetType().GetProperty(ps)?.GetValue(p)?.ToString()?.ToLower().Contains(token.ToLower()) ==
                                true)))
                        .Distinct());
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                Console.WriteLine(e);
            }

            // After a caught failure an empty list is returned rather than the input.
            return new List<T>();
        }

        private ICommand _searchCommand;
        public ICommand SearchCommand
        {
            get => _searchCommand;
            set => this.RaiseAndSetIfChanged(ref _searchCommand, value);
        }

        private ICommand _filterCommand;
        public ICommand FilterCommand
        {
            get => _filterCommand;
            set => this.RaiseAndSetIfChanged(ref _filterCommand, value);
        }

        protected IEnumerable<IGrouping<string, T>> GetGrouping(IEnumerable<T> list, Func<T, string> order, string propertyName)
        {
            if (list == null)
                return new List<IGrouping<string, T>>();

            // Null, empty or missing values fall under "#"; otherwise the key is the uppercased
            // first character, so "apple" goes under "A".
            return list.OrderBy(order)
                .GroupBy(c => c.GetType().GetProperty(propertyName)?.GetValue(c)?.ToString() is { Length: > 0 } value ? value.Substring(0, 1).ToUpper() : "#");
        }

        protected IEnumerable<IGrouping<DateTime, T>> GetDateGrouping(IEnumerable<T> list, 
            Func<T, DateTime> order, string propertyName)
        {
            if (list == null)
                return new List<IGrouping<DateTime, T>>();

            // The value is turned to text, parsed back, and only its date part is kept as the key,
            // so 09:00 and 17:30 on one day share a group.
            return list.OrderBy(order)
                .GroupBy(c => DateTime.Parse(c.GetType().GetProperty(propertyName)?.GetValue(c).ToString()).Date);
        }
    }
}
