/*
 * Handles files the app keeps on device storage through platform services from Xamarin.Forms'
 * DependencyService. DownloadAndSavePDFFile asks for storage permission and returns the local path
 * when a file named after the URL's last segment is already on disk. Otherwise it downloads the
 * file and saves it under that name. SaveCSVFile writes lead report rows to a fixed Leads.csv that
 * ShareCSVFIle later hands to the share service, so a save must come before a share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CsvHelper;
using QuavoNo.Exceptions;
using QuavoNo.Helpers;
using QuavoNo.Interfaces;
using QuavoNo.Models.Models.Leads;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.Services.File
{
    public class FileService: IFileService
    {
        private readonly ILocalFileProvider localFileProvider;
        private readonly IShareFile shareFile;
        public FileService()
        {
            localFileProvider = DependencyService.Get<ILocalFileProvider>();
            shareFile = DependencyService.Get<IShareFile>();
        }
        public async Task<string> DownloadAndSavePDFFile(string url)
        {
            try
            {
                var GrantedStorageWritePermission = await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
                var GrantedStorageReadPermission = await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageRead());
                // Only an explicit Denied stops the call; other results such as Restricted let it
                // go on.
                if (GrantedStorageWritePermission == PermissionStatus.Denied
                    || GrantedStorageReadPermission == PermissionStatus.Denied)
                {
                    throw new FlockPermissionException("Storage permission has been declined. Please enable permission in settings");
                }
                // Holds a path built from the URL's last segment, or an empty string when building
                // it throws; a hit on disk skips the download.
                var fileName = GetFileFromLocalStorage(url);
                if (localFileProvider.GetFileFromDisk(fileName) != null)
                {
                    return fileName;
                }

                using (var httpClient = new HttpClient())
                {
                    try
                    {
                        var responseStream = await httpClient.GetStreamAsync(url);
                        return await localFileProvider.SaveFileToDisk(responseStream, GetFileNameFromUrl(url));
                    }
                    catch (Exception e)
                    {
                        // Any download or save failure surfaces as a FlockException without the
                        // original error.
                        throw new FlockException();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public  string GetFileFromLocalStorage(string url)
        {
            try
            {
                return localFileProvider.GetFilePath(GetFileNameFromUrl(url));
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        public string GetFileNameFromUrl(string url)
        {
            var uri = new Uri(url);
            return(uri.Segments.LastOrDefault());
        }

        public string SaveCSVFile(List<LeadReportModel> list)
        {
            // The writer's append flag is false, so each call replaces Leads.csv with the latest
            // list.
            var fileName = Path.Combine(new string[] {localFileProvider.GetFilePath("Leads.csv") });
            using (var writer = new StreamWriter(fileName, false))
            using (var csv = new CsvWriter(writer,System.Globalization.CultureInfo.InvariantCulture, false ))
            {
                csv.WriteRecords<LeadReportModel>(list);

            }
            return fileName;
        }

        public bool ShareCSVFIle()
        {
            var fileName = Path.Combine(new string[] { localFileProvider.GetFilePath("Leads.csv") });
            shareFile.ShareLocalFile(fileName,"");
            return true;
        }
    }
}
