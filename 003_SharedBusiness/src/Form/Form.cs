/*
 * Holds shared page parts: a page showing a web address, and a round avatar that falls back to a
 * default image. It also holds an icon-and-text list row whose tap reaches a command on an outer
 * binding context, and a QR code generator. QrCodeImage encodes text with ZXing into raw BGRA
 * pixels, wraps them in a BMP header written by hand, and serves the bytes as an image source.
 */
using System.IO;
using Shared.Core.Widget;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace Shared.Business.Form
{
    public class WebViewPageParams
    {
        public string Header { get; set; }
        public string WebUrl { get; set; }
    }

    /// <summary>
    /// Titled with the header, showing WebUrl in a web view.
    /// </summary>
    public class WebViewPage : LfContentPage
    {
        public WebViewPage(WebViewPageParams param)
        {
            Title = param.Header;
            Content = new WebView { Source = param.WebUrl };
        }
    }

    /// <summary>A round avatar: the image at ImageUrl, or ImageDefault while there is none.</summary>
    public class SfAvatarViewCircle : Syncfusion.XForms.AvatarView.SfAvatarView
    {
        /// <summary>
        /// Setting Size sets both the width and height requests, so the view stays square; the
        /// default radius of 20 is half the default size of 40, which makes it round.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(nameof(Size), typeof(double), typeof(SfAvatarViewCircle), 40d, propertyChanged: (b, o, n) => ((View)b).WidthRequest = ((View)b).HeightRequest = (double)n);
        public static readonly BindableProperty XCornerRadiusProperty = BindableProperty.Create(nameof(XCornerRadius), typeof(float), typeof(SfAvatarViewCircle), 20f, propertyChanged: (b, o, n) => ((SfAvatarViewCircle)b).CornerRadius = (float)n);
        /// <summary>
        /// XTintColor is passed on as the border color.
        /// </summary>
        public static readonly BindableProperty XTintColorProperty = BindableProperty.Create(nameof(XTintColor), typeof(Color), typeof(SfAvatarViewCircle), Color.Default, propertyChanged: (b, o, n) => ((SfAvatarViewCircle)b).BorderColor = (Color)n);
        public static readonly BindableProperty ImageDefaultProperty = BindableProperty.Create(nameof(ImageDefault), typeof(string), typeof(SfAvatarViewCircle), propertyChanged: (b, o, n) => ((SfAvatarViewCircle)b).ShowImage());
        public static readonly BindableProperty ImageUrlProperty = BindableProperty.Create(nameof(ImageUrl), typeof(string), typeof(SfAvatarViewCircle), propertyChanged: (b, o, n) => ((SfAvatarViewCircle)b).ShowImage());

        public double Size { get => (double)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
        public float XCornerRadius { get => (float)GetValue(XCornerRadiusProperty); set => SetValue(XCornerRadiusProperty, value); }
        public Color XTintColor { get => (Color)GetValue(XTintColorProperty); set => SetValue(XTintColorProperty, value); }
        public string ImageDefault { get => (string)GetValue(ImageDefaultProperty); set => SetValue(ImageDefaultProperty, value); }
        public string ImageUrl { get => (string)GetValue(ImageUrlProperty); set => SetValue(ImageUrlProperty, value); }

        private void ShowImage()
        {
            ContentType = Syncfusion.XForms.AvatarView.ContentType.Custom;
            // Runs on each change of either image property; an empty or null ImageUrl shows
            // ImageDefault.
            ImageSource = string.IsNullOrEmpty(ImageUrl) ? ImageDefault : ImageUrl;
        }
    }

    public static class RowTemplate
    {
        /// <summary>
        /// A row of an icon and a text; a tap runs the command at <paramref name="commandPath"/> of
        /// <paramref name="source"/>'s binding context with the row's item.
        /// </summary>
        public static DataTemplate IconText(Element source, string commandPath, string iconPath, string textPath, IValueConverter iconConverter = null)
        {
            return new DataTemplate(() =>
            {
                var icon = new JIcon();
                icon.SetBinding(Label.TextProperty, iconPath, converter: iconConverter);
                var text = new Label();
                text.SetBinding(Label.TextProperty, textPath);
                var row = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, text } };
                var tap = new TapGestureRecognizer();
                // The path is prefixed with BindingContext and bound to source, so the command
                // comes from the source's context, such as a page's view model, not from the row's
                // item; a commandPath of ItemClick binds to source.BindingContext.ItemClick.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext." + commandPath, source: source));
                // The row's own item is the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                row.GestureRecognizers.Add(tap);
                return row;
            });
        }
    }

    public static class QrCodeImage
    {
        /// <summary>The QR code of <paramref name="text"/> as a square bitmap of <paramref name="size"/> pixels.</summary>
        public static ImageSource Create(string text, int size)
        {
            // ZXing renders the code at the requested size with a one-module margin, as 32-bit
            // pixels.
            var pixels = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Width = size, Height = size, Margin = 1 }
            }.Write(text);
            var bitmap = ToBmp(pixels.Pixels, pixels.Width, pixels.Height);
            // Each load gets a fresh stream over the same bytes, so the source can be read more
            // than once.
            return ImageSource.FromStream(() => new MemoryStream(bitmap));
        }

        /// <summary>32-bit BMP of BGRA rows, top row first.</summary>
        private static byte[] ToBmp(byte[] bgra, int width, int height)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((byte)'B');
                writer.Write((byte)'M');
                // File size is the 54-byte header plus the pixels; a 600 by 600 code has 1,440,000
                // pixel bytes and a file of 1,440,054.
                writer.Write(54 + bgra.Length);
                writer.Write(0);
                // Offset of the pixels: a 14-byte file header plus a 40-byte info header.
                writer.Write(54);
                writer.Write(40);
                writer.Write(width);
                // A negative height marks rows stored top row first, matching the order of the
                // pixel data.
                writer.Write(-height);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(0);
                writer.Write(bgra.Length);
                // Resolution in pixels per metre, about 72 per inch.
                writer.Write(2835);
                writer.Write(2835);
                writer.Write(0);
                writer.Write(0);
                // The pixel bytes follow unchanged; at 32 bits per pixel every row is a multiple
                // of four bytes, so no row padding is needed.
                writer.Write(bgra);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
