/*
 * Declares analytics events sent by ID alone, with one named parameter, or with a parameter
 * dictionary, plus a page-typed event whose page ID is optional.
 */
using QuavoNo.Models.Enums;
using System.Collections.Generic;

namespace QuavoNo.Services.Analytics
{
    public interface IAnalyticService
    {
        void SendEvent(string eventId);
        void SendEvent(string eventId, string paramName, string value);
        void SendEvent(string eventId, IDictionary<string, string> parameters);
        void SendFlockAnalyticAsync(string eventId, PageType pageType, string pageId = "");
    }
}
