/*
 * A scheduled notification text. FromJson parses a JSON array into a list through JsonConvert with
 * the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Notification
{
    public class Notification
    {
        public DateTimeOffset ScheduleDate { get; set; }

        public string Message { get; set; }


        public static List<Notification> FromJson(string json) => JsonConvert.DeserializeObject<List<Notification>>(json, Converter.Settings);
    }
}
