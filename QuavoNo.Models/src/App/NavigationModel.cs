/*
 * Parameter passed between pages, either as a single item or as a list. Each constructor fills
 * only its own fields and leaves the rest null. PageOrderBy is set only through its property.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Models.Models.Customizations;

namespace QuavoNo.Models
{
    /// <summary>
    /// What one page hands the next: an item or a list of items, with the page title and the
    /// event context.
    /// </summary>
    public class NavigationModel<T>
    {
        public NavigationModel(T item, string title)
        {
            Item = item;
            Title = title;
        }

        /// <summary>
        /// Func is a callback the receiving page can await; the other constructors leave it null.
        /// </summary>
        public NavigationModel(T item, string title, Func<Task> func) : this(item, title)
        {
            Func = func;
        }

        public NavigationModel(List<T> items, string title)
        {
            Items = items;
            Title = title;
        }

        public NavigationModel(List<T> items, T item, string title) : this(items, title)
        {
            Item = item;
        }

        /// <summary>
        /// Chains to the list constructor, then adds the tag list, the event id and the timezone.
        /// </summary>
        public NavigationModel(List<T> items, List<string> tags, string title, string eventId, string timezone) : this(items, title)
        {
            Tags = tags;
            EventId = eventId;
            Timezone = timezone;
        }

        public T Item { get; set; }
        public List<T> Items { get; set; }
        public List<string> Tags { get; set; }
        public string Title { get; set; }
        public string EventId { get; set; }
        public string Timezone { get; set; }
        public PageOrderBy PageOrderBy { get; set; }
        public Func<Task> Func { get; set; }
    }
}
