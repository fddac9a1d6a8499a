// Stands in for Plugin.StoreReview: there is no app store here, so opening the review page only
// writes the app id to the console.
using System;

namespace Plugin.StoreReview
{
    public class StoreReviewImplementation
    {
        public void OpenStoreReviewPage(string appId) => Console.WriteLine($"[StoreReview] Open review page for {appId}");
    }

    public static class CrossStoreReview
    {
        public static StoreReviewImplementation Current { get; } = new StoreReviewImplementation();
    }
}
