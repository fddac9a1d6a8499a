using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using QuavoNo.Models.Base;
using QuavoNo.Models.Models.Documents;
using QuavoNo.Models.Models.Videos;

namespace QuavoNo.Models
{
    /// <summary>
    /// A person or organisation shown in a list: name, picture or initials, index letter, and the
    /// photo, video and PDF lists parsed from the item's JSON text.
    /// </summary>
    public class BaseListModel : ObservableModel
    {
        private string _key;
        private bool _isImage;
        private string _thumbImageUrl;

        public string FullName { get; protected set; }

        public string Initials => string.Concat((FullName ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(2).Select(r => char.ToUpperInvariant(r[0])));

        public string ThumbImageUrl { get => _thumbImageUrl; set => Set(ref _thumbImageUrl, value); }

        public string LargeImageUrl { get; protected set; }

        public bool IsImage { get => _isImage; set => Set(ref _isImage, value); }

        public string IdAnimation { get; set; } = Guid.NewGuid().ToString();

        /// <summary>The index letter; the list clears it on all but the first item of each letter.</summary>
        public string Key { get => _key; set => Set(ref _key, value); }

        public IEnumerable<PhotoJson> Photos { get; protected set; } = new List<PhotoJson>();

        public IEnumerable<VideoModel> Videos { get; protected set; } = new List<VideoModel>();

        public IEnumerable<PDFModel> Pdfs { get; protected set; } = new List<PDFModel>();

        /// <summary>Gives the item its index letter back, as a list does before it clears repeats.</summary>
        public void ResetKey() => Key = string.IsNullOrEmpty(FullName) ? "" : FullName.Substring(0, 1).ToUpperInvariant();

        protected void SetName(string fullName, string imageUrl)
        {
            FullName = fullName?.Trim();
            ResetKey();
            ThumbImageUrl = imageUrl;
            LargeImageUrl = imageUrl;
            IsImage = !string.IsNullOrEmpty(imageUrl);
        }

        protected void SetMedia(CustomBaseModel media)
        {
            Photos = Parse<PhotoJson>(media?.PhotosJson);
            Videos = Parse<Video>(media?.VideosJson).Select(r => new VideoModel(r)).ToList();
            Pdfs = Parse<Document>(media?.PdfsJson).Select(r => new PDFModel(r)).ToList();
        }

        protected static List<T> Parse<T>(string json) => string.IsNullOrEmpty(json) ? new List<T>() : JsonConvert.DeserializeObject<List<T>>(json) ?? new List<T>();
    }
}
