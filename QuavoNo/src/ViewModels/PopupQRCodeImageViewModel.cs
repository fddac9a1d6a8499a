/*
 * Popup that shows a string as a barcode image. The navigation payload becomes Detail when it is a
 * string and null otherwise.
 */
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.ViewModels.Base;

namespace QuavoNo.ViewModels
{
    public class PopupQRCodeImageViewModel : BaseDetailsViewModelBase<string>
    {
        #region Properties

        public override string PageAnalytics => "Popup Image View";

        /// <summary>
        /// A new 300 by 300 options object is built on each read. PureBarcode tells ZXing to draw
        /// the code without its content text underneath.
        /// </summary>
        public ZXing.Common.EncodingOptions BarcodeOptions => new ZXing.Common.EncodingOptions
        {
            Height = 300,
            Width = 300,
            PureBarcode = true
            
        };

        #endregion

        #region Methods

        public override Task InitializeAsync(object navigationData)
        {
            Detail = navigationData as string;
            return base.InitializeAsync(navigationData);
        }


        #endregion
    }
}
