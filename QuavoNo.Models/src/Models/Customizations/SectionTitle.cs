/*
 * Describes one app section: its label, icon, order, display type, target page type, page
 * ordering, tags and web view address. It supports copying in place and equality by id.
 */
using System.Collections.Generic;
using QuavoNo.Models.Enums;

namespace QuavoNo.Models.Models.Customizations
{
    public class SectionTitle
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string IconId { get; set; }

        public string IconPath { get; set; }

        public int Order { get; set; }

        public SectionType Type { get; set; }

        public PageType PageType { get; set; }

        public PageOrderBy PageOrderBy { get; set; }

        public List<string> Tags { get; set; }

        public string WebViewUrl { get; set; }

        /// <summary>
        /// Copies every property from title. Tags is assigned by reference, so both objects then
        /// share one list.
        /// </summary>
        public void Update(SectionTitle title)
        {
            Id = title.Id;
            Name = title.Name;
            IconId = title.IconId;
            IconPath = title.IconPath;
            Order = title.Order;
            Type = title.Type;
            PageType = title.PageType;
            PageOrderBy = title.PageOrderBy;
            Tags = title.Tags;
            WebViewUrl = title.WebViewUrl;
        }

        /// <summary>
        /// Compares Id only, so two titles with the same Id count as equal whatever else differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Id == (obj as SectionTitle).Id;
        }
    }
}
