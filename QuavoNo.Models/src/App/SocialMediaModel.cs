namespace QuavoNo.Models
{
    /// <summary>
    /// A social link: Scheme opens the platform's app, Url the web page.
    /// </summary>
    public class SocialMediaModel
    {
        public string Icon { get; set; }
        public string Scheme { get; set; }
        public string Url { get; set; }
    }
}
