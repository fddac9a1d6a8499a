using QuavoNo.Models.Models.Documents;

namespace QuavoNo.Models
{
    /// <summary>
    /// A PDF attached to an item; DocumentModel is the same for the PDF list page.
    /// </summary>
    public class PDFModel
    {
        public PDFModel(Document document)
        {
            Id = document.Id;
            Name = document.Name;
            Url = document.Url;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class DocumentModel : PDFModel
    {
        public DocumentModel(Document document) : base(document) { }
    }
}
