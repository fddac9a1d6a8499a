/*
 * A field from a form-builder definition: its type, label, choices, answer values and dynamic
 * display settings. FromJson reads a JSON array into a list of fields with the shared Converter
 * settings.
 */
using QuavoNo.Models.Converters;
using QuavoNo.Models.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.User
{
    public class Field
    {
        public string CompanyId { get; set; }
        public string Type { get; set; }
        public string Label { get; set; }
        public AnswerType Enumtype { get; set; }
        public string Subtype { get; set; }

        public List<Events.FormbuilderSelectItemModel> Values { get; set; }

        /// <summary>
        /// Answer, Value and CustomValue are three separate strings, and nothing here copies one
        /// into another.
        /// </summary>
        public string Answer { get; set; }
        public string Value { get; set; }
        public string CustomValue { get; set; }

        public string Name { get; set; }
        public string ClassName { get; set; }
        public bool Required { get; set; }
        public string Description { get; set; }

        public bool Other { get; set; }
        public string CleanName { get; set; }
        public bool Dynamic { get; set; }

        /// <summary>
        /// Read from the lower-case key dynamichidden; it defaults to false, so the field shows
        /// unless the JSON says otherwise.
        /// </summary>
        [JsonProperty("dynamichidden")]
        public bool DynamicHidden { get; set; } = false;

        /// <summary>
        /// The JSON key ends in a lower-case id, which differs from the property's casing.
        /// </summary>
        [JsonProperty("dynamicOptionGroupid")]
        public string DynamicOptionGroupId { get; set; }


        /// <summary>
        /// Returns Label, so lists and pickers that call ToString show the label, or an empty entry
        /// when Label is null.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }

        public static List<Field> FromJson(string json) => Converter.DeserializeObject<List<Field>>(json, Converter.Settings);
    }
}
