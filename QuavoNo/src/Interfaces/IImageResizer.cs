/*
 * Declares image resizing driven by camera media options, taking either raw bytes or a file path
 * and returning the resized bytes.
 */
using Plugin.Media.Abstractions;

namespace QuavoNo.Interfaces
{
    public interface IImageResizer
    {
        byte[] ResizeImage(byte[] imageData, StoreCameraMediaOptions mediaOptions);
        byte[] ResizeImage(string imagePath, StoreCameraMediaOptions mediaOptions);
    }
}
