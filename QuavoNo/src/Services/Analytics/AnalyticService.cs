/*
 * Sends named events, with optional string properties, straight to App Center Analytics. Page
 * views take a second path: the stored engagement counter is raised, and a UserAnalytic record is
 * posted to the API's User/PostAnalytic route. That record carries the event id, a UTC timestamp,
 * the page type and id, and the device's make, model, platform and OS version.
 */
using System;
using System.Collections.Generic;
using QuavoNo.Helpers;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.User;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using AppCenterAnalytics = Microsoft.AppCenter.Analytics.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace QuavoNo.Services.Analytics
{
    /// <summary>
    /// App events go to App Center; page views go to the event API and count towards the
    /// engagement that triggers the store review prompt.
    /// </summary>
    public class AnalyticService : BaseService, IAnalyticService
    {
        public AnalyticService(IHttpService httpService) : base(httpService) { }

        public void SendEvent(string eventId) => AppCenterAnalytics.TrackEvent(eventId);

        /// <summary>
        /// Wraps the single property in a one-entry dictionary; a null paramName makes the
        /// dictionary initializer throw.
        /// </summary>
        public void SendEvent(string eventId, string paramName, string value) =>
            AppCenterAnalytics.TrackEvent(eventId, new Dictionary<string, string> { { paramName, value } });

        public void SendEvent(string eventId, IDictionary<string, string> parameters) => AppCenterAnalytics.TrackEvent(eventId, parameters);

        public void SendFlockAnalyticAsync(string eventId, PageType pageType, string pageId = "")
        {
            // The counter is raised before the post and stays raised even if the post later fails.
            AppSettings.EngagementCount++;

            var analytic = new UserAnalytic
            {
                EventId = eventId,
                TransactionTime = DateTime.UtcNow,
                Page = pageType,
                PageId = pageId,
                Make = DeviceInfo.Manufacturer,
                Model = DeviceInfo.Model,
                Os = DeviceInfo.Platform.ToString(),
                OsVersion = DeviceInfo.VersionString
            };
            // The post is not awaited, so the method returns before the request completes. A
            // failure of the request goes to Crashes.TrackError instead of reaching the caller.
            HttpService.PostAsync($"{Helper.ApiBaseUrl}User/PostAnalytic", analytic).FireAndForget(ex => Crashes.TrackError(ex));
        }
    }
}
