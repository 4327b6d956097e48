/*
 * Builds the member card page in code around MemberCardG7ViewModel. The view model is loaded from
 * the response handed in. Labels, colours and the card's size bind to its properties, the QR image
 * binds to QrCodeUrl through QrCodeImageConverter, and the menu rows bind to its DataSet. The
 * card's size is refreshed each time the page appears.
 */
using System;
using System.Globalization;
using Shared.Business.Components.MemberCard;
using Shared.Business.Form;
using Shared.Core.Converter;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.MemberCard
{
    /// <summary>The QR code bitmap of a text.</summary>
    public class QrCodeImageConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null, empty or non-string value gives no image; otherwise the string itself goes
            // to QrCodeImage.Create along with 300.
            return string.IsNullOrEmpty(value as string) ? null : QrCodeImage.Create((string)value, 300);
        }
    }

    /// <summary>The member card in its tier colours, its QR code, balances and the card's menu.</summary>
    public class MemberCardPageG7 : LfContentPage
    {
        private readonly MemberCardG7ViewModel _viewModel = new MemberCardG7ViewModel();

        public MemberCardPageG7(MemberCardParam response)
        {
            // LoadSucceed runs before any binding is made, so each binding starts from the loaded
            // values.
            BindingContext = _viewModel;
            _viewModel.LoadSucceed(response);
            Title = Shared.Business.Resources.Strings.MemberCard;

            var qr = new Image { WidthRequest = 150, HeightRequest = 150 };
            // The converter sits on the binding, so every new QrCodeUrl value is converted again.
            qr.SetBinding(Image.SourceProperty, nameof(MemberCardG7ViewModel.QrCodeUrl), converter: new QrCodeImageConverter());
            var zoom = new TapGestureRecognizer();
            zoom.SetBinding(TapGestureRecognizer.CommandProperty, nameof(MemberCardG7ViewModel.ZoomQrCodeCommand));
            qr.GestureRecognizers.Add(zoom);

            var moneyIcon = new JIcon();
            // Paths reach into the nested CardTotalMoney object, so the icon's text and command
            // come from it.
            moneyIcon.SetBinding(Label.TextProperty, "CardTotalMoney.IconText");
            moneyIcon.SetBinding(JIcon.CommandProperty, "CardTotalMoney.Command");
            var money = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { CardLabel("CardTotalMoney.Text"), moneyIcon } };

            var expire = CardLabel("CardExpireDate.Text");
            // The expiry and limit rows each have their own visibility flag.
            expire.SetBinding(IsVisibleProperty, "CardExpireDate.IsVisible");
            var limit = CardLabel("CardLimit.Text");
            limit.SetBinding(IsVisibleProperty, "CardLimit.IsVisible");

            var account = new StackLayout { Padding = 8, Children = { money, CardLabel(nameof(MemberCardG7ViewModel.CardBonusMoney)) } };
            // The account block and the card take separate colours from the view model.
            account.SetBinding(BackgroundColorProperty, nameof(MemberCardG7ViewModel.AccountBgColor));
            var card = new StackLayout
            {
                Padding = 12,
                Children =
                {
                    CardLabel(nameof(MemberCardG7ViewModel.VipLabel)), CardLabel(nameof(MemberCardG7ViewModel.RankLabel)),
                    CardLabel(nameof(MemberCardG7ViewModel.UserName)), CardLabel(nameof(MemberCardG7ViewModel.Serial)),
                    CardLabel(nameof(MemberCardG7ViewModel.CardStatus)), expire, limit, account
                }
            };
            card.SetBinding(BackgroundColorProperty, nameof(MemberCardG7ViewModel.CardColor));
            // Width and height are bound rather than fixed, so UpdateCardWidthHeight can resize
            // the card on each appearance.
            card.SetBinding(WidthRequestProperty, nameof(MemberCardG7ViewModel.CardWidth));
            card.SetBinding(HeightRequestProperty, nameof(MemberCardG7ViewModel.CardHeight));

            var menu = new StackLayout();
            BindableLayout.SetItemTemplate(menu, RowTemplate.IconText(this, nameof(MemberCardG7ViewModel.ItemTappedCommand), nameof(MemberCardNavigationItem.DrawerIcon), nameof(MemberCardNavigationItem.DrawerName)));
            // The menu's source is bound, so replacing DataSet rebuilds the rows.
            menu.SetBinding(BindableLayout.ItemsSourceProperty, nameof(MemberCardG7ViewModel.DataSet));

            Content = new ScrollView { Content = new StackLayout { Padding = 10, Children = { card, qr, menu } } };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including a return from a page pushed from the menu.
            _viewModel.UpdateCardWidthHeight();
        }

        /// <summary>
        /// Every text on the card is built here: Text binds to the given path and colour to
        /// TextColor, so one colour change recolours all of them.
        /// </summary>
        private static Label CardLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            label.SetBinding(Label.TextColorProperty, nameof(MemberCardG7ViewModel.TextColor));
            return label;
        }
    }
}
