/*
 * Builds the item template for a rating grid and a view model that toggles items. Each item
 * renders as a fixed-size bordered box holding a bold, centered label bound to MoneyDisplay.
 * Tapping the box runs TipItemTappedCommand, resolved against that item's binding context. The
 * view model adds SelectReasonCommand, which flips an item's IsActive flag.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Business.Resources;
using Shared.Core;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    public partial class RatingMainGridG7V5 : MainGrid
    {
        public override DataTemplate LoadDataTemplate()
        {
            // The factory runs once per rendered item, so each item gets its own gesture and label
            // instances rather than sharing one.
            return new DataTemplate(() =>
            {
                //hàm chạy mỗi khi chọn một item.
                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "TipItemTappedCommand");

                var label = new Label()
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,

                    FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold"),
                    TextColor = Xamarin.Forms.Color.Black,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus
                };
                label.SetBinding(Label.TextProperty, "MoneyDisplay");

                // The fixed 80 by 40 size keeps every box the same size whatever the length of the
                // MoneyDisplay text.
                return new Syncfusion.XForms.Border.SfBorder
                {
                    WidthRequest = 80,
                    HeightRequest = 40,
                    CornerRadius = 8,
                    BorderWidth = 1,
                    BorderColor = Shared.Business.Resources.Colors.ColorGray,

                    GestureRecognizers =
                    {
                        tapGesture,
                    },
                    Content = label
                };
            });
        }
    }

    public class RatingMainGridG7V5ViewModel : RatingMainGridG7ViewModel
    {
        public DelegateCommand<RatingItemViewModel> SelectReasonCommand { get; set; }
        public RatingMainGridG7V5ViewModel() : base()
        {
            SelectReasonCommand = new DelegateCommand<RatingItemViewModel>(SelectReasonExecute, 500L);
        }
        private void SelectReasonExecute(RatingItemViewModel t)
        {
            // Flipping rather than setting means tapping the same item again clears it; a null
            // item throws here.
            t.IsActive = !t.IsActive;
        }
    }
}
