/*
 * Declares sharing a local file by path or a remote file by URL and name, each with an optional
 * title.
 */
using System.Threading.Tasks;

namespace QuavoNo.Interfaces
{
    public interface IShareFile
    {
        void ShareLocalFile(string localFilePath, string title = "");
        Task ShareRemoteFile(string fileUrl, string fileName, string title = "");
    }
}
