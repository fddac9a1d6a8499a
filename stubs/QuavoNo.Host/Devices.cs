// Stands in for the phone's platform implementations that the app takes from DependencyService
// (files, sharing, status bar, contacts, calendar): files go to a folder of the host, the rest are reported
// on the console.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using QuavoNo.Interfaces;
using QuavoNo.Models;
using Xamarin.Forms;

namespace QuavoNo.Host
{
    public static class HostDevices
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "QuavoNo.Host");

        public static void Register()
        {
            Directory.CreateDirectory(Folder);
            DependencyService.Register<ILocalFileProvider, LocalFileProvider>();
            DependencyService.Register<IShareFile, ShareFile>();
            DependencyService.Register<IStatusBarStyleManager, StatusBar>();
            DependencyService.Register<IContactService, Contacts>();
            DependencyService.Register<ICalendarService, Calendar>();
        }

        private class LocalFileProvider : ILocalFileProvider
        {
            public async Task<string> SaveFileToDisk(Stream stream, string fileName)
            {
                var path = GetFilePath(fileName);
                using (var file = File.Create(path))
                    await stream.CopyToAsync(file);
                return path;
            }

            public string SaveFileToDisk(byte[] byteArray, string fileName)
            {
                var path = GetFilePath(fileName);
                File.WriteAllBytes(path, byteArray);
                return path;
            }

            public byte[] GetFileFromDisk(string fileName) => File.Exists(GetFilePath(fileName)) ? File.ReadAllBytes(GetFilePath(fileName)) : null;

            public string GetFilePath(string fileName) => Path.Combine(Folder, Path.GetFileName(fileName));

            public async Task<byte[]> DownloadImage(string url)
            {
                using (var client = new HttpClient())
                    return await client.GetByteArrayAsync(url);
            }
        }

        private class ShareFile : IShareFile
        {
            public void ShareLocalFile(string localFilePath, string title = "") => Console.WriteLine($"(shares {localFilePath})");

            public Task ShareRemoteFile(string fileUrl, string fileName, string title = "")
            {
                Console.WriteLine($"(shares {fileUrl})");
                return Task.CompletedTask;
            }
        }

        private class StatusBar : IStatusBarStyleManager
        {
            public void SetColoredStatusBar(string hexColor) { }

            public void SetWhiteStatusBar() { }
        }

        private class Calendar : ICalendarService
        {
            public Task AddSessionToCalenderAsync(ScheduleModel session, int? minutesBefore = null, Color? color = null)
            {
                Console.WriteLine($"(adds {session.Title} to the calendar)");
                return Task.CompletedTask;
            }
        }

        private class Contacts : IContactService
        {
            public void AddContact(AttendeeModel attendeeModel) => Console.WriteLine($"(adds contact {attendeeModel.FullName})");

            public Task AddContactUIAsync(AttendeeModel attendeeModel, Color color)
            {
                AddContact(attendeeModel);
                return Task.CompletedTask;
            }
        }
    }
}
