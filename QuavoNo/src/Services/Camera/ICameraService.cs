/*
 * Declares barcode scanning, picking or taking a photo, and resizing an image given either as raw
 * bytes or as a file path.
 */
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using ZXing;

namespace QuavoNo.Services.Camera
{
    public interface ICameraService
    {
        Task<Result> BarcodeScan();
        Task<MediaFile> PickPhotoAsync();
        Task<MediaFile> TakePhotoAsync();
        byte[] ResizeImage(byte[] imageData, StoreCameraMediaOptions options);
        byte[] ResizeImage(string imagePath, StoreCameraMediaOptions options);
    }
}
