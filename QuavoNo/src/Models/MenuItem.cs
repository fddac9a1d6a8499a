using System;
using System.Threading.Tasks;
using QuavoNo.Enums;

namespace QuavoNo.Models
{
    /// <summary>
    /// A side-menu entry: the page it opens, or only the action run after the tap.
    /// </summary>
    public class MenuItem
    {
        public MenuItemType MenuItemType { get; set; }
        public string Title { get; set; }
        public Type ViewModelType { get; set; }
        public bool IsEnabled { get; set; }
        public Func<Task> AfterNavigationAction { get; set; }
    }
}
