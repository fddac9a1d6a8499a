// Stands in for ZXing.Net.Mobile's MobileBarcodeScanner: scanning needs the device camera, which is not
// here, so a scan ends as the user cancelling it would, with no result.
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public string TopText { get; set; }

        public Task<Result> Scan() => Task.FromResult<Result>(null);
    }
}
