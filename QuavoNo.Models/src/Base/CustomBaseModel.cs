/*
 * Holds three string payloads for photos, videos and PDFs, each with its own label string; nothing
 * here parses or checks them.
 */
namespace QuavoNo.Models.Base
{
    public class CustomBaseModel
    {
        public string PhotosJson { get; set; }

        public string VideosJson { get; set; }

        public string PdfsJson { get; set; }

        public string PhotoLabel { get; set; }

        public string PdfLabel { get; set; }

        public string VideoLabel { get; set; }
    }
}
