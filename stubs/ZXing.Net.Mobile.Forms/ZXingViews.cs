// Stand-in for ZXing.Net.Mobile.Forms: the barcode image view encodes with ZXing.Net; the scanner view, once shown scanning, reads the
// code from the image file the host gives (ImageFile) as the camera would, decoded by ZXing.Net, and hands it to its result command.
using System.Windows.Input;
using Xamarin.Forms;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    /// <summary>
    /// Matrix is a stub addition that the public view does not have. Encode fills Matrix instead of
    /// drawing an image, and it never sets Source, so nothing is shown on screen.
    /// </summary>
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty =
            BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE,
                propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Encode());

        public static readonly BindableProperty BarcodeValueProperty =
            BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), string.Empty,
                propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Encode());

        public static readonly BindableProperty BarcodeOptionsProperty =
            BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), null,
                propertyChanged: (b, o, n) => ((ZXingBarcodeImageView)b).Encode());

        public BarcodeFormat BarcodeFormat
        {
            get => (BarcodeFormat)GetValue(BarcodeFormatProperty);
            set => SetValue(BarcodeFormatProperty, value);
        }

        public string BarcodeValue
        {
            get => (string)GetValue(BarcodeValueProperty);
            set => SetValue(BarcodeValueProperty, value);
        }

        public EncodingOptions BarcodeOptions
        {
            get => (EncodingOptions)GetValue(BarcodeOptionsProperty);
            set => SetValue(BarcodeOptionsProperty, value);
        }

        public BitMatrix Matrix { get; private set; }

        private void Encode()
        {
            var options = BarcodeOptions ?? new EncodingOptions { Width = 300, Height = 300 };
            Matrix = string.IsNullOrEmpty(BarcodeValue)
                ? null
                : new BarcodeWriterGeneric { Format = BarcodeFormat, Options = options }.Encode(BarcodeValue);
        }
    }

    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public static readonly BindableProperty IsAnalyzingProperty =
            BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);

        public static readonly BindableProperty IsTorchOnProperty =
            BindableProperty.Create(nameof(IsTorchOn), typeof(bool), typeof(ZXingScannerView), false);

        public static readonly BindableProperty ScanResultCommandProperty =
            BindableProperty.Create(nameof(ScanResultCommand), typeof(ICommand), typeof(ZXingScannerView), null);

        public bool IsScanning
        {
            get => (bool)GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }

        public bool IsAnalyzing
        {
            get => (bool)GetValue(IsAnalyzingProperty);
            set => SetValue(IsAnalyzingProperty, value);
        }

        public bool IsTorchOn
        {
            get => (bool)GetValue(IsTorchOnProperty);
            set => SetValue(IsTorchOnProperty, value);
        }

        public ICommand ScanResultCommand
        {
            get => (ICommand)GetValue(ScanResultCommandProperty);
            set => SetValue(ScanResultCommandProperty, value);
        }

        /// <summary>
        /// The image (PNG, JPEG, ...) that the camera sees; null when it sees no code.
        /// </summary>
        public static string ImageFile { get; set; }

        /// <summary>
        /// This stub scans once, and only when the view gets a parent while IsScanning and
        /// IsAnalyzing are already true. The real view keeps reading camera frames for as long as
        /// it is scanning. IsTorchOn is stored here but has no effect.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent != null && IsScanning && IsAnalyzing && System.IO.File.Exists(ImageFile))
            {
                Device.BeginInvokeOnMainThread(Scan);
            }
        }

        private void Scan()
        {
            using var bitmap = SkiaSharp.SKBitmap.Decode(ImageFile);
            var pixels = new byte[bitmap.Width * bitmap.Height];
            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    var c = bitmap.GetPixel(x, y);
                    pixels[y * bitmap.Width + x] = (byte)((c.Red * 299 + c.Green * 587 + c.Blue * 114) / 1000);
                }
            }

            var source = new RGBLuminanceSource(pixels, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.Gray8);
            var result = new MultiFormatReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
            if (result != null && ScanResultCommand?.CanExecute(result) == true)
            {
                ScanResultCommand.Execute(result);
            }
        }
    }
}
