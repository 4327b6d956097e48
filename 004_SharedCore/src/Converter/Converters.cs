/*
 * Value converters for XAML bindings, most of them turning a boolean into a colour, font, glyph or
 * attribute. Those deriving from OneWayConverter throw on ConvertBack, so they suit only bindings
 * that never write back to the source. Six of them test value is true, so null, false or any
 * non-boolean takes the second branch.
 */
using System;
using System.Globalization;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>Base for the converters that only convert towards the view.</summary>
    public abstract class OneWayConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class ActiveColorConverter : OneWayConverter
    {
        public Color Active { get; set; }
        public Color InActive { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? Active : InActive;
    }

    public class InvertBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Its own inverse, so ConvertBack repeats Convert; null becomes true in both directions.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is true);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is true);
    }

    /// <summary>Selected items in the brand colour, the others in Unselected.</summary>
    public class SelectColorConverter : OneWayConverter
    {
        public Color Unselected { get; set; }

        /// <summary>
        /// Colors.Primary is read on each conversion, so a value set at start-up applies. A later
        /// change reaches views only when they convert again.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? Colors.Primary : Unselected;
    }

    /// <summary>Selected icons solid, the others light.</summary>
    public class FontFamilyConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? FontFamilyCore.FontAwesome5Solid : FontFamilyCore.FontAwesome5ProLight;
    }

    public class IconCheckSquareConverter : OneWayConverter
    {
        /// <summary>
        /// Returns one of two icon-font glyphs, the first for true; the text needs an icon font
        /// such as the ones FontFamilyConverter supplies.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? "\uf14a" : "\uf0c8";
    }

    public class RadioIconConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? "\uf192" : "\uf111";
    }

    /// <summary>Bold once a text has been entered.</summary>
    public class FontAttributeConverter : OneWayConverter
    {
        /// <summary>
        /// A non-string value counts as empty and stays unbolded.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => string.IsNullOrEmpty(value as string) ? FontAttributes.None : FontAttributes.Bold;
    }

    /// <summary>The star whose number (the parameter) is within the rating is gold, the others grey.</summary>
    public class RatingColorConverterV2 : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null rating is read as 0, and a null parameter converts to 0 as well. With value
            // 3.5, star "3" gives Gold and star "4" gives LightGray.
            var rating = System.Convert.ToDouble(value ?? 0, CultureInfo.InvariantCulture);
            var star = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            return star <= rating ? Color.Gold : Color.LightGray;
        }
    }

    /// <summary>Visible while the state is the one named by the parameter, or by ParameterDefault.</summary>
    public class WaitStateVisibleConverter : OneWayConverter
    {
        public string ParameterDefault { get; set; }

        /// <summary>
        /// Compares the value's ToString with the name, so an enum state matches its member name. A
        /// parameter that is not a string falls back to ParameterDefault.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString() == ((parameter as string) ?? ParameterDefault);
    }
}
