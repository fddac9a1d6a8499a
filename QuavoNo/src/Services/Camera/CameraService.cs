/*
 * Puts the ZXing mobile scanner, Plugin.Media gallery and camera access, and a platform
 * IImageResizer behind ICameraService. Both photo methods first call
 * CrossMedia.Current.Initialize, then need pick support, take support and an available result
 * before opening anything. They turn any exception, and any missing capability, into a null
 * result. Resizing is synchronous and hands the work to whichever IImageResizer the
 * DependencyService resolves.
 */
using System;
using System.Threading.Tasks;
using QuavoNo.Interfaces;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;

namespace QuavoNo.Services.Camera
{
    public class CameraService : ICameraService
    {
        public async Task<Result> BarcodeScan()
        {
            // Shows the scanner with a prompt and returns its Result, or null when Scan yields
            // none.
            var scanner = new MobileBarcodeScanner();

            scanner.TopText = "Please scan a QR code";

            var result = await scanner.Scan();

            if (result != null)
            {
                return result;
            }

            return null;
        }

        public async Task<MediaFile> PickPhotoAsync()
        {
            try
            {
                var available = await CrossMedia.Current.Initialize();

                // Picking also needs take-photo support; if either flag is false or Initialize
                // reports unavailable, control falls through to the final null.
                if (CrossMedia.Current.IsPickPhotoSupported && CrossMedia.Current.IsTakePhotoSupported)
                {
                    if (available)
                    {
                        // Scales the photo to 70 percent of its original size, sets compression
                        // quality 60 on a 0–100 scale and drops metadata.
                        var options = new PickMediaOptions
                        {
                            PhotoSize = PhotoSize.Custom,
                            CustomPhotoSize = 70,
                            SaveMetaData = false,
                            CompressionQuality = 60
                        };

                        return await CrossMedia.Current.PickPhotoAsync(options);
                    }
                }
            }
            catch (MediaPermissionException)
            {
                // Permission denial and any other error both yield null, so callers see null as
                // failure without learning the cause.
                return null;
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Both overloads resolve the platform IImageResizer through DependencyService on every
        /// call and return its bytes as they are.
        /// </summary>
        public byte[] ResizeImage(byte[] imageData, StoreCameraMediaOptions options)
        {
            return DependencyService.Get<IImageResizer>().ResizeImage(imageData, options);
        }
        
        public byte[] ResizeImage(string imagePath, StoreCameraMediaOptions options)
        {
            return DependencyService.Get<IImageResizer>().ResizeImage(imagePath, options);
        }

        public async Task<MediaFile> TakePhotoAsync()
        {
            try
            {
                var available = await CrossMedia.Current.Initialize();

                if (CrossMedia.Current.IsPickPhotoSupported && CrossMedia.Current.IsTakePhotoSupported)
                {
                    if (available)
                    {
                        // A new GUID names each shot so names do not repeat, the directory is the
                        // literal with its spaces removed, the rear camera is chosen, nothing goes
                        // to the album, and size and quality match picking.
                        var mediaOptions = new StoreCameraMediaOptions()
                        {
                            Name = $"{Guid.NewGuid().ToString()}jpg",
                            Directory = $"{"CYVELIA Events".Replace(" ", "")}",
                            DefaultCamera = CameraDevice.Rear,
                            SaveToAlbum = false,
                            PhotoSize = Plugin.Media.Abstractions.PhotoSize.Custom,
                            CustomPhotoSize = 70,
                            SaveMetaData = false,
                            CompressionQuality = 60
                        };

                        // Take Foto
                        return await CrossMedia.Current.TakePhotoAsync(mediaOptions);
                    }
                }
            }
            catch (MediaPermissionException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }
    }
}
