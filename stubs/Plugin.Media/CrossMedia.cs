// Stands in for Plugin.Media (Xam.Plugin.Media): camera and gallery are devices, so taking or
// picking a photo returns the image file named by the QUAVONO_MEDIA_FILE setting, or null
// (cancelled) when none is set.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Full, Custom }

    public enum CameraDevice { Rear }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CustomPhotoSize { get; set; } = 100;
        public bool SaveMetaData { get; set; } = true;
        public int CompressionQuality { get; set; } = 100;
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public string Name { get; set; }
        public string Directory { get; set; }
        public CameraDevice DefaultCamera { get; set; }
        public bool SaveToAlbum { get; set; }
    }

    public class MediaPermissionException : Exception
    {
        public MediaPermissionException(string message) : base(message) { }
    }

    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        // The file is handed over as it is on disk, so no rotation is needed.
        public Stream GetStreamWithImageRotatedForExternalStorage() => GetStream();

        public void Dispose() { }
    }

    public class MediaImplementation
    {
        public bool IsPickPhotoSupported => true;
        public bool IsTakePhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Chosen("Pick photo"));

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Chosen("Take photo"));

        private static MediaFile Chosen(string action)
        {
            var path = Environment.GetEnvironmentVariable("QUAVONO_MEDIA_FILE");
            var file = !string.IsNullOrEmpty(path) && File.Exists(path) ? new MediaFile(System.IO.Path.GetFullPath(path)) : null;
            Console.WriteLine($"[Media] {action}: {file?.Path ?? "cancelled"}");
            return file;
        }
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }
}
