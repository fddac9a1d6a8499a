/*
 * Declares saving streams or bytes under a file name, reading them back, resolving paths, and
 * downloading image bytes.
 */
using System.IO;
using System.Threading.Tasks;

namespace QuavoNo.Interfaces
{
    public interface ILocalFileProvider
    {
        Task<string> SaveFileToDisk(Stream stream, string fileName);
        string SaveFileToDisk(byte[] byteArray, string fileName);
        byte[] GetFileFromDisk(string fileName);
        string GetFilePath(string fileName);
        Task<byte[]> DownloadImage(string url);
    }
}
