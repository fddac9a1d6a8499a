namespace QuavoNo.Models
{
    /// <summary>
    /// A gallery photo; Id is its position in the gallery and Identifier the source photo id.
    /// </summary>
    public class PhotoModel
    {
        public int Id { get; set; }
        public string Photo { get; set; }
        public string Description { get; set; }
        public string IdAnimation { get; set; }
        public string Identifier { get; set; }
    }
}
