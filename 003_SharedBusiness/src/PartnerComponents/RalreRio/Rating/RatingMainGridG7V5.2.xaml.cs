/*
 * Builds the row template for a list of rating reasons, in which each row is a check-box icon and
 * a name bound to the reason item. Tapping a row runs SelectReasonCommand from the binding context
 * of RateReasonStackLayout and passes the tapped item. The icon's color, font and glyph all follow
 * the item's IsActive flag, using converters that FindConverter looks up first in this grid's
 * resources and then in the application's.
 */
using Shared.Business.Components.Home.Main;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Colors = Shared.Business.Resources.Colors;
using FontDimen = Shared.Core.Resources.FontDimen;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    /// <summary>
    /// Rating main grid g7v5.
    /// </summary>
    public partial class RatingMainGridG7V5 : MainGrid
    {
        /// <summary>
        /// Row template for a rating reason: a check-box icon followed by the reason's name.
        /// </summary>
        private DataTemplate CreateRateReasonTemplate()
        {
            // The factory runs once for each item, so every row gets its own grid, tap recognizer
            // and bindings.
            return new DataTemplate(() =>
            {
                var grid = new Grid { ColumnSpacing = 1 };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var tap = new TapGestureRecognizer();
                // The command is bound with RateReasonStackLayout as the source, so it comes from
                // that layout's context rather than from the reason item, which is the row's
                // context.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.SelectReasonCommand", source: RateReasonStackLayout));
                // The "." path passes the whole reason item as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tap);

                var icon = new JIcon { Margin = new Thickness(5, 0, 0, 0) };
                // If FindConverter returns null, the binding applies no conversion to IsActive.
                icon.SetBinding(Label.TextColorProperty,
                    new Binding("IsActive", converter: FindConverter("SelectColorConverter")));
                icon.SetBinding(Label.FontFamilyProperty,
                    new Binding("IsActive", converter: FindConverter("FontFamilyConverter")));
                icon.SetBinding(Label.TextProperty,
                    new Binding("IsActive", converter: FindConverter("CheckSquareIconConverter")));
                icon.Size = FontDimen.Medium;
                icon.VerticalOptions = LayoutOptions.CenterAndExpand;
                icon.HorizontalOptions = LayoutOptions.Start;
                Grid.SetColumn(icon, 0);
                grid.Children.Add(icon);

                var name = new Label();
                Grid.SetColumn(name, 1);
                name.SetBinding(Label.TextProperty, new Binding("NameVi"));
                name.TextColor = Colors.TextColorDark;
                name.FontSize = FontDimen.SmallPlus;
                name.VerticalOptions = LayoutOptions.CenterAndExpand;
                name.HorizontalOptions = LayoutOptions.Start;
                grid.Children.Add(name);

                return grid;
            });
        }

        /// <summary>
        /// Resources under the key are looked up in this grid first and then in the application.
        /// The result is null when the key is absent or when the stored value is not an
        /// IValueConverter.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as IValueConverter;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
