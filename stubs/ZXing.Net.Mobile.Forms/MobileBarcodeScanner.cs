// Stands in for ZXing.Net.Mobile's MobileBarcodeScanner: scanning needs the device camera, which is not
// here, so a scan reads the text of the code held up to the camera from the QUAVONO_SCAN_TEXT setting;
// with none set it ends as the user cancelling it would, with no result.
using System;
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public string TopText { get; set; }

        public Task<Result> Scan()
        {
            var text = Environment.GetEnvironmentVariable("QUAVONO_SCAN_TEXT");
            Console.WriteLine($"[Scanner] {TopText}: {(string.IsNullOrEmpty(text) ? "cancelled" : text)}");
            return Task.FromResult(string.IsNullOrEmpty(text) ? null : new Result(text, null, null, BarcodeFormat.QR_CODE));
        }
    }
}
