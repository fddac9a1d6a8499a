// Stands in for ZXing.Net.Mobile.Forms' ZXingBarcodeImageView: an Image whose source is the barcode of
// BarcodeValue, encoded by ZXing.Net with BarcodeFormat and BarcodeOptions and written out as a grey PNG.
using System.IO;
using System.IO.Compression;
using Xamarin.Forms;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: Regenerate);
        public static readonly BindableProperty BarcodeOptionsProperty = BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), propertyChanged: Regenerate);
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), propertyChanged: Regenerate);

        public BarcodeFormat BarcodeFormat { get => (BarcodeFormat)GetValue(BarcodeFormatProperty); set => SetValue(BarcodeFormatProperty, value); }
        public EncodingOptions BarcodeOptions { get => (EncodingOptions)GetValue(BarcodeOptionsProperty); set => SetValue(BarcodeOptionsProperty, value); }
        public string BarcodeValue { get => (string)GetValue(BarcodeValueProperty); set => SetValue(BarcodeValueProperty, value); }

        /// <summary>
        /// The barcode is drawn here in shared code and handed to the Image as its Source. In
        /// ZXing.Net.Mobile.Forms, this view's platform renderers draw the barcode natively, and
        /// the library does not set Source.
        /// </summary>
        private static void Regenerate(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ZXingBarcodeImageView)bindable;
            if (string.IsNullOrEmpty(view.BarcodeValue))
            {
                view.Source = null;
                return;
            }
            var writer = new BarcodeWriterGeneric { Format = view.BarcodeFormat };
            if (view.BarcodeOptions != null)
                writer.Options = view.BarcodeOptions;
            var png = ToPng(writer.Encode(view.BarcodeValue));
            view.Source = ImageSource.FromStream(() => new MemoryStream(png));
        }

        // An 8-bit greyscale PNG: one row per matrix row, each led by filter byte 0; set modules are black.
        private static byte[] ToPng(BitMatrix matrix)
        {
            var raw = new MemoryStream();
            for (var y = 0; y < matrix.Height; y++)
            {
                raw.WriteByte(0);
                for (var x = 0; x < matrix.Width; x++)
                    raw.WriteByte(matrix[x, y] ? (byte)0 : (byte)255);
            }
            var rows = raw.ToArray();
            var deflated = new MemoryStream();
            using (var deflate = new DeflateStream(deflated, CompressionLevel.Optimal, true))
                deflate.Write(rows, 0, rows.Length);
            var zlib = new MemoryStream();
            zlib.WriteByte(0x78);
            zlib.WriteByte(0x9C);
            deflated.WriteTo(zlib);
            WriteUInt(zlib, Adler32(rows));

            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new MemoryStream();
            WriteUInt(header, (uint)matrix.Width);
            WriteUInt(header, (uint)matrix.Height);
            header.Write(new byte[] { 8, 0, 0, 0, 0 }, 0, 5);
            WriteChunk(png, "IHDR", header.ToArray());
            WriteChunk(png, "IDAT", zlib.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            WriteUInt(png, (uint)data.Length);
            var typeAndData = new byte[4 + data.Length];
            for (var i = 0; i < 4; i++)
                typeAndData[i] = (byte)type[i];
            data.CopyTo(typeAndData, 4);
            png.Write(typeAndData, 0, typeAndData.Length);
            WriteUInt(png, Crc32(typeAndData));
        }

        private static void WriteUInt(Stream stream, uint value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }

        private static uint Adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (var d in data)
            {
                a = (a + d) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }

        private static uint Crc32(byte[] data)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var d in data)
            {
                crc ^= d;
                for (var k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
