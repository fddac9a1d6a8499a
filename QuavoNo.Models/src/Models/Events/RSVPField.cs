/*
 * Describes one RSVP form field: its type both as text and as AnswerType, its label and name, its
 * flags, its options and the answer given.
 */
using QuavoNo.Models.Enums;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Events
{
    public class RSVPField
    {
        public string Type { get; set; }

        public string Label { get; set; }

        public AnswerType Enumtype { get; set; }

        public string Subtype { get; set; }

        public string Name { get; set; }

        public bool Required { get; set; }

        public string Description { get; set; }

        public bool Other { get; set; }

        public string CleanName { get; set; }

        public bool Dynamic { get; set; }

        public bool Conditional { get; set; }

        [Newtonsoft.Json.JsonProperty("dynamicOptionGroupid")]
        public string DynamicOptionGroupid { get; set; }

        [Newtonsoft.Json.JsonProperty("dynamichidden")]
        public bool Dynamichidden { get; set; }

        /// <summary>
        /// Option list in which each entry is a FormbuilderSelectItemModel with its own Selected
        /// flag.
        /// </summary>
        public List<FormbuilderSelectItemModel> Values { get; set; }

        /// <summary>
        /// The user's answer as the question view holds it: text, a chosen option or a date.
        /// </summary>
        public object Answer { get; set; }
    }
}
