/*
 * CustomEventModel extends Event with lists of FAQs, videos, photos, documents, pages and RSVP
 * fields, plus an app customization. Its second constructor builds all of these from separate JSON
 * strings. CustomEventModelRepository reads one stored model by event id through the inherited
 * base repository query.
 */
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models.Models.Customizations;
using QuavoNo.Models.Models.Documents;
using QuavoNo.Models.Models.Events;
using QuavoNo.Models.Models.Faq;
using QuavoNo.Models.Models.Page;
using QuavoNo.Models.Models.Photos;
using QuavoNo.Models.Models.Videos;
using QuavoNo.Repository.Base.LiteDB;
using Newtonsoft.Json;

namespace QuavoNo.Repository.Custom
{
    public class CustomEventModel : Event
    {
        public List<RSVPField> RSVPFields { get; set; }

        public AppCustomization Customization { get; set; }

        public List<Video> VideoList { get; set; }

        public List<Photo> PhotoList { get; set; }

        public List<Document> Documents { get; set; }

        public List<Faq> Faqs { get; set; }

        public List<Page> Pages { get; set; }

        public CustomEventModel()
        {
        }

        /// <summary>
        /// Each JSON string goes through Json.NET only when it is non-empty. A null or "" argument
        /// yields an empty list, so for example faqs = "" leaves Faqs as a list with zero items
        /// rather than null.
        /// </summary>
        public CustomEventModel(string eventId, string faqs, string videos, string photos, string docs, string pages, string customization, string fields)
        {
            this.Id = eventId;
            this.Faqs = !string.IsNullOrEmpty(faqs) ? JsonConvert.DeserializeObject<List<Faq>>(faqs) : new List<Faq>();
            this.VideoList = !string.IsNullOrEmpty(videos) ? JsonConvert.DeserializeObject<List<Video>>(videos) : new List<Video>();
            this.PhotoList = !string.IsNullOrEmpty(photos) ? JsonConvert.DeserializeObject<List<Photo>>(photos) : new List<Photo>();
            this.Documents = !string.IsNullOrEmpty(docs) ? JsonConvert.DeserializeObject<List<Document>>(docs) : new List<Document>();
            this.Pages = !string.IsNullOrEmpty(pages) ? JsonConvert.DeserializeObject<List<Page>>(pages) : new List<Page>();
            this.RSVPFields = !string.IsNullOrEmpty(fields) ? JsonConvert.DeserializeObject<List<RSVPField>>(fields) : new List<RSVPField>();
            // Unlike the lists, a missing customization stays null, so readers must check it
            // before use.
            this.Customization = !string.IsNullOrEmpty(customization) ? JsonConvert.DeserializeObject<AppCustomization>(customization) : null;
        }
    }

    public class CustomEventModelRepository : BaseLiteDbRepository<CustomEventModel>, ICustomEventModelRepository
    {
        public CustomEventModel Get(string eventId)
        {
            // Gives null when no model has this id, or the first match if several do.
            return FindByCondition(x => x.Id == eventId).FirstOrDefault();
        }
    }
}
