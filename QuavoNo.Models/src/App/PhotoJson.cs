namespace QuavoNo.Models
{
    /// <summary>
    /// One entry of a PhotosJson list.
    /// </summary>
    public class PhotoJson
    {
        public string Id { get; set; }
        public string Photo { get; set; }
        public string Description { get; set; }
    }
}
