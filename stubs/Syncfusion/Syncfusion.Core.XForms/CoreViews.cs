// Stand-in for Syncfusion.Core.XForms: border, avatar, text input layout and shimmer as plain
// Xamarin.Forms views that hold what they are given, so bindings reach it.
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    /// <summary>
    /// BorderColor, BorderWidth and CornerRadius are only stored; nothing draws a border or clips
    /// corners, unlike Syncfusion's SfBorder.
    /// </summary>
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Default);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfBorder), 0d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfBorder), default(Thickness));

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }
}

namespace Syncfusion.XForms.AvatarView
{
    public enum ContentType { Default, Custom, CustomImage }

    public class SfAvatarView : Syncfusion.XForms.Border.SfBorder
    {
        public static readonly BindableProperty ContentTypeProperty = BindableProperty.Create(nameof(ContentType), typeof(ContentType), typeof(SfAvatarView), ContentType.Default);
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfAvatarView));

        public ContentType ContentType { get => (ContentType)GetValue(ContentTypeProperty); set => SetValue(ContentTypeProperty, value); }
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
    }
}

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ViewPosition { Inside, Outside }

    public enum ContainerType { Filled, Outlined, None }

    [ContentProperty(nameof(InputView))]
    public class SfTextInputLayout : ContentView
    {
        public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout));
        public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SfTextInputLayout), false);

        /// <summary>
        /// Only LeadingView and InputView are laid out, side by side in this row. Hint, HasError,
        /// the container type and the colours are stored but never drawn, unlike Syncfusion's
        /// SfTextInputLayout.
        /// </summary>
        private readonly StackLayout _row = new StackLayout { Orientation = StackOrientation.Horizontal };
        private View _inputView;
        private View _leadingView;

        public SfTextInputLayout()
        {
            Content = _row;
        }

        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }
        public bool HasError { get => (bool)GetValue(HasErrorProperty); set => SetValue(HasErrorProperty, value); }
        public ViewPosition LeadingViewPosition { get; set; }
        public ViewPosition TrailingViewPosition { get; set; }
        public bool ShowTrailingView { get; set; }
        public Thickness InputViewPadding { get; set; }
        public ContainerType ContainerType { get; set; }
        public double OutlineCornerRadius { get; set; }
        public Color FocusedColor { get; set; }
        public Color UnfocusedColor { get; set; }
        public Color ErrorColor { get; set; }

        public View LeadingView
        {
            get => _leadingView;
            set { Replace(_leadingView, value, 0); _leadingView = value; }
        }

        public View InputView
        {
            get => _inputView;
            set { Replace(_inputView, value, _row.Children.Count); _inputView = value; }
        }

        private void Replace(View old, View view, int index)
        {
            if (old != null) _row.Children.Remove(old);
            if (view != null) _row.Children.Insert(System.Math.Min(index, _row.Children.Count), view);
        }
    }
}

namespace Syncfusion.XForms.Shimmer
{
    /// <summary>
    /// CustomView is shown as plain content with no wave animation, and WaveColor and Color are
    /// unused, unlike Syncfusion's SfShimmer.
    /// </summary>
    public class SfShimmer : ContentView
    {
        public Color WaveColor { get; set; }
        public Color Color { get; set; }

        public View CustomView
        {
            get => Content;
            set => Content = value;
        }
    }

    public class ShimmerView : BoxView
    {
    }
}
