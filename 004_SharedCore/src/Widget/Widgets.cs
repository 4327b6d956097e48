/*
 * Custom Xamarin.Forms controls built from labels inside frames. Each button-like control binds
 * its inner views to its own bindable properties, with the binding source set to itself. Values
 * therefore flow from the outer control inward, and its tap gesture runs whatever Command
 * currently holds. TextButton instead pushes values to its label from propertyChanged callbacks,
 * recomputing the shown text whenever Text or AllCaps changes.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class JFrame : Frame
    {
        /// <summary>
        /// The default is written as 0f because a bindable property's default must already be of
        /// the declared type; an int 0 would be rejected when the property is created.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(JFrame), 0f);

        public JFrame()
        {
            // Frames draw a shadow by default; these start without one.
            HasShadow = false;
        }

        public float BorderWidth { get => (float)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
    }

    /// <summary>A font icon; a tap runs Command.</summary>
    public class JIcon : Label
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(JIcon));

        public JIcon()
        {
            var tap = new TapGestureRecognizer();
            // Bound with source this rather than the binding context, so the tap follows whatever
            // is assigned to Command, including through a binding on JIcon itself.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            GestureRecognizers.Add(tap);
        }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        /// <summary>
        /// These three are plain aliases over Label's own properties with no bindable property
        /// behind them. XAML can set them but cannot bind to them; bind Text, TextColor or FontSize
        /// instead.
        /// </summary>
        public string TextIcon { get => Text; set => Text = value; }
        public Color Color { get => TextColor; set => TextColor = value; }
        public double Size { get => FontSize; set => FontSize = value; }
    }

    /// <summary>
    /// This and the two classes below add nothing to their bases and behave exactly as them.
    /// </summary>
    public class JEntry : Entry
    {
    }

    public class HDivider : BoxView
    {
    }

    public class WaitLayout : ContentView
    {
    }

    /// <summary>An icon and a text side by side in a frame; a tap runs Command.</summary>
    public class IconTextButton : JFrame
    {
        /// <summary>
        /// Defaults are a horizontal layout, default colours and plain text; IconText, Text and
        /// Command start null.
        /// </summary>
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(IconTextButton), StackOrientation.Horizontal);
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(IconTextButton));
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconTextButton), Color.Default);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IconTextButton));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(IconTextButton), Color.Default);
        public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create(nameof(TextAttributes), typeof(FontAttributes), typeof(IconTextButton), FontAttributes.None);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(IconTextButton));

        public IconTextButton()
        {
            var icon = new JIcon();
            // The inner JIcon's Command is left unset here; the tap command lives on the frame's
            // gesture below.
            icon.SetBinding(Label.TextProperty, new Binding(nameof(IconText), source: this));
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            label.SetBinding(Label.FontAttributesProperty, new Binding(nameof(TextAttributes), source: this));
            var stack = new StackLayout { Children = { icon, label } };
            // Orientation switches icon and label between side by side and stacked; Vertical puts
            // the icon above the text.
            stack.SetBinding(StackLayout.OrientationProperty, new Binding(nameof(Orientation), source: this));
            Content = stack;
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            GestureRecognizers.Add(tap);
        }

        public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public string IconText { get => (string)GetValue(IconTextProperty); set => SetValue(IconTextProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public FontAttributes TextAttributes { get => (FontAttributes)GetValue(TextAttributesProperty); set => SetValue(TextAttributesProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }

    /// <summary>A text in a frame, in capitals when AllCaps is set.</summary>
    public class TextButton : JFrame
    {
        /// <summary>
        /// Both Text and AllCaps call ShowText on change, so setting them in either order gives the
        /// same label: Text "ok" with AllCaps true shows "OK".
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextButton), propertyChanged: (b, o, n) => ((TextButton)b).ShowText());
        public static readonly BindableProperty AllCapsProperty = BindableProperty.Create(nameof(AllCaps), typeof(bool), typeof(TextButton), false, propertyChanged: (b, o, n) => ((TextButton)b).ShowText());
        /// <summary>
        /// These three copy each new value straight into the inner label instead of binding to it.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextButton), Color.Default, propertyChanged: (b, o, n) => ((TextButton)b)._label.TextColor = (Color)n);
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(TextButton), 14d, propertyChanged: (b, o, n) => ((TextButton)b)._label.FontSize = (double)n);
        public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create(nameof(TextAttributes), typeof(FontAttributes), typeof(TextButton), FontAttributes.None, propertyChanged: (b, o, n) => ((TextButton)b)._label.FontAttributes = (FontAttributes)n);

        /// <summary>
        /// Field initializers run before any property setter can fire, so the propertyChanged
        /// callbacks always find the label.
        /// </summary>
        private readonly Label _label = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };

        public TextButton()
        {
            Content = _label;
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool AllCaps { get => (bool)GetValue(AllCapsProperty); set => SetValue(AllCapsProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public FontAttributes TextAttributes { get => (FontAttributes)GetValue(TextAttributesProperty); set => SetValue(TextAttributesProperty, value); }

        private void ShowText()
        {
            // Invariant upper-casing gives the same result under every device culture; a null Text
            // stays null.
            _label.Text = AllCaps ? Text?.ToUpperInvariant() : Text;
        }
    }
}
