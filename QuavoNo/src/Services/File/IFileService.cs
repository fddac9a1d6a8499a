using QuavoNo.Models.Models.Leads;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Services.File
{
    /// <summary>
    /// Handles local and remote files.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Downloads a PDF file from the given URL and stores it in local storage.
        /// </summary>
        /// <returns>The local path to the PDF file.</returns>
        /// <param name="url">URL of the remote PDF file.</param>
        Task<string> DownloadAndSavePDFFile(string url);

        /// <summary>
        /// Gets the file's path in the file system from a given url.
        /// </summary>
        /// <returns>The path to the file.</returns>
        /// <param name="url">URL to extract the file name from.</param>
        string GetFileFromLocalStorage(string url);

        /// <summary>
        /// Gets the file name from a given URL.
        /// </summary>
        string GetFileNameFromUrl(string url);

        /// <summary>
        /// Writes lead reports to a CSV file and returns a string.
        /// </summary>
        string SaveCSVFile(List<LeadReportModel> list);
        /// <summary>
        /// Shares a CSV file and returns a bool.
        /// </summary>
        bool ShareCSVFIle();
    }
}
