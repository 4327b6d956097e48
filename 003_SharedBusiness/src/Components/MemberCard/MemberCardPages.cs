using Shared.Business.Components.MemberCard.AssociateCard;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Connect.Controller.Card;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard
{
    public class CreateMemberCardParam
    {
    }

    /// <summary>Where a customer without a card creates one.</summary>
    public class CreateMemberCardPage : LfContentPage
    {
        public CreateMemberCardPage(CreateMemberCardParam param)
        {
            Title = Strings.CreateMemberCard;
        }
    }

    public class QrScannerParam
    {
        public string Serial { get; set; }
    }

    /// <summary>Scans a QR code to pay with the card; the scan itself is the device camera's part.</summary>
    public class QrScannerPage : LfContentPage
    {
        public QrScannerPage(QrScannerParam param)
        {
            Title = Shared.Core.Resources.Strings.CardScanQrCode;
            Content = new Label { Text = $"{Strings.Serial}: {param.Serial}" };
        }
    }

    /// <summary>The card's QR code, enlarged; a tap closes it.</summary>
    public class ZXingZoomQrPopup : LfPopupPage
    {
        public ZXingZoomQrPopup(string qrCode)
        {
            var image = new Image { Source = QrCodeImage.Create(qrCode, 600), WidthRequest = 300, HeightRequest = 300 };
            image.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => CloseAsync()) });
            Content = image;
        }
    }
}

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    using System.Collections.Generic;
    using System.Linq;

    public class ListAssociateCardParam
    {
        public List<MemberCardV7Model> CardDetails { get; set; }
    }

    /// <summary>The cards that the server offers to link, one row each.</summary>
    public class ListAssociateCardPage : LfContentPage
    {
        public ListAssociateCardPage(ListAssociateCardParam param)
        {
            Title = Strings.AssociateMemberCard;
            var rows = new StackLayout();
            foreach (var card in param.CardDetails) rows.Children.Add(new Label { Text = $"{card.Serial} {card.CardOwnerName}" });
            Content = rows;
        }
    }

    public class AssociateMemberCardParam
    {
        public MemberCardV7Model AssociatingCard { get; set; }
    }

    /// <summary>The one card that the server offers to link.</summary>
    public class AssociateMemberCardPage : LfContentPage
    {
        public AssociateMemberCardPage(AssociateMemberCardParam param)
        {
            Title = Strings.AssociateMemberCard;
            Content = new Label { Text = $"{param.AssociatingCard.Serial} {param.AssociatingCard.CardOwnerName}" };
        }
    }
}

namespace Shared.Business.Components.MemberCard.Payment
{
    using Shared.Core.Utilities;

    /// <summary>Top-up inside the app, for partners that top up without the web page.</summary>
    public class WalletRechargePage : LfContentPage
    {
        public WalletRechargePage()
        {
            Title = Strings.WalletRecharge;
        }
    }

    /// <summary>Shows the card that money is given from and its balance.</summary>
    public class GiftMoneyPage : LfContentPage
    {
        public GiftMoneyPage(MemberCardV4Model card)
        {
            Title = Shared.Core.Resources.Strings.GiftMoney;
            Content = new Label { Text = $"{card.Serial}: {Utils.FormatVndMoney(card.CurrentMoney)}" };
        }
    }

    /// <summary>Shows the card whose payments are listed.</summary>
    public class PaymentHistoryPage : LfContentPage
    {
        public PaymentHistoryPage(MemberCardV4Model card)
        {
            Title = Shared.Core.Resources.Strings.MemberCardHistory;
            Content = new Label { Text = $"{Strings.Serial}: {card.Serial}" };
        }
    }
}
