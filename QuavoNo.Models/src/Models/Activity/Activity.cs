/*
 * Describes one activity entry: its icon and text, the page type it opens, how its section is
 * shown, an optional web view address and its tag strings.
 */
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Track;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Activity
{
    public class Activity
    {
        public string ActivityIcon { get; set; }

        public string ActivityText { get; set; }

        public PageType ActivityType { get; set; }

        public SectionType SectionType { get; set; }

        public string WebViewUrl { get; set; }

        public List<string> Tags { get; set; }
    }
}
