/*
 * Keeps app-wide settings in Xamarin.Essentials Preferences so they persist across app restarts;
 * each property reads and writes the key spelled like its own name, and each getter returns a
 * fixed default when that key has never been set.
 */
using System;
using Xamarin.Essentials;

namespace QuavoNo
{
    public static class AppSettings
    {
        public static string Token
        {
            // Returns null until a value has been stored.
            get => Preferences.Get("Token", null);
            set => Preferences.Set("Token", value);
        }

        public static string UserId
        {
            get => Preferences.Get("UserId", null);
            set => Preferences.Set("UserId", value);
        }

        public static string CompanyId
        {
            // Returns null until set, so events are listed without a company filter.
            get => Preferences.Get("CompanyId", null);
            set => Preferences.Set("CompanyId", value);
        }

        public static string DeviceId
        {
            get => Preferences.Get("DeviceId", null);
            set => Preferences.Set("DeviceId", value);
        }

        public static double SafeAreaHeight
        {
            // Reads 0.0 until set, so callers get a zero height rather than an error before it is
            // stored.
            get => Preferences.Get("SafeAreaHeight", 0.0);
            set => Preferences.Set("SafeAreaHeight", value);
        }

        public static double WidthInPixel
        {
            get => Preferences.Get("WidthInPixel", 0.0);
            set => Preferences.Set("WidthInPixel", value);
        }

        public static string Theme
        {
            // Falls back to "light" when no theme has been stored.
            get => Preferences.Get("Theme", "light");
            set => Preferences.Set("Theme", value);
        }

        public static DateTime LastTimeSignIn
        {
            // The default(DateTime) fallback is DateTime.MinValue, which stands for no stored
            // sign-in time.
            get => Preferences.Get("LastTimeSignIn", default(DateTime));
            set => Preferences.Set("LastTimeSignIn", value);
        }

        public static int PushNotificationCount
        {
            get => Preferences.Get("PushNotificationCount", 0);
            set => Preferences.Set("PushNotificationCount", value);
        }

        public static double EngagementCount
        {
            // Stored as a double, unlike the int counters here, so fractional amounts are kept.
            get => Preferences.Get("EngagementCount", 0.0);
            set => Preferences.Set("EngagementCount", value);
        }

        public static int StoreReviewTries
        {
            // On a fresh install this reads 0 tries, and StoreReviewAccepted reads false.
            get => Preferences.Get("StoreReviewTries", 0);
            set => Preferences.Set("StoreReviewTries", value);
        }

        public static bool StoreReviewAccepted
        {
            get => Preferences.Get("StoreReviewAccepted", false);
            set => Preferences.Set("StoreReviewAccepted", value);
        }

        public static bool SocialMediaTermsAccepted
        {
            get => Preferences.Get("SocialMediaTermsAccepted", false);
            set => Preferences.Set("SocialMediaTermsAccepted", value);
        }
    }
}
