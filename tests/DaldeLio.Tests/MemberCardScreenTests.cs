/*
 * Checks the member card screen: the values shown from a card, tier labels and colours, the
 * balance toggle, viewing and changing the PIN, and which menu rows appear. Some tests sign in and
 * open the page from the drawer, so the card comes from the local server. Others build the view
 * model with Card, which feeds it a card as a successful load without any request. Config changes
 * are made after Launch and apply to every view model built after them.
 */
using System.Linq;
using Shared.Business.Components;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Business.Components.MemberCard.PinCode;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.RalreRio.MemberCard;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Core.Dialog;
using Xamarin.Forms;
using Xunit;
using static DaldeLio.Tests.Driver;

namespace DaldeLio.Tests
{
    public class MemberCardScreenTests
    {
        /// <summary>
        /// Taps the drawer's "Member card" row on Home; the page's BindingContext is the card view
        /// model the tests read.
        /// </summary>
        private static MemberCardPageG7 OpenFromDrawer(string phone)
        {
            Launch(phone);
            TapText(Top, "Member card");
            Until(() => Top is MemberCardPageG7);
            return (MemberCardPageG7)Top;
        }

        /// <summary>
        /// LoadSucceed is the path a successful lookup takes, so the view model fills as it would
        /// from the server. The message defaults to "Active", the status the tests expect.
        /// </summary>
        private static MemberCardG7ViewModel Card(MemberCardV7Model model, string message = "Active")
        {
            var viewModel = new MemberCardG7ViewModel();
            viewModel.LoadSucceed(new MemberCardParam { Status = CardPaymentStatus.Success, Message = message, AssociateCard = model });
            return viewModel;
        }

        [Fact]
        public void DrawerRowShowsTheCardAndEachMenuRowOpensItsPage()
        {
            var page = OpenFromDrawer("0901000001");
            var card = (MemberCardG7ViewModel)page.BindingContext;
            var texts = Texts(page).ToList();
            Assert.Contains("AN NGUYEN", texts);
            Assert.Contains("DL1001", texts);
            Assert.Contains("Active", texts);
            Assert.Contains("01/30", texts);
            Assert.Contains("2.000.000 đ", texts);
            // These values come from the server's card for this user.
            Assert.Equal(("VIP", "Gold", Color.FromHex("#F8CA50")), (card.VipLabel, card.RankLabel, card.CardColor));
            Assert.Equal((372, 236), (card.CardWidth, card.CardHeight));
            Assert.Equal(new[] { "Scan QR code", "Top up card", "Gift money", "Card history", "Change PIN" }, card.DataSet.Select(row => row.DrawerName));

            // The first image on the page is the QR code, and tapping it opens the zoom popup.
            Tap(Find<Image>(page).First());
            Assert.IsType<ZXingZoomQrPopup>(Popup);
            // Built from the card's serial, here DL1001, with size 4.
            Assert.Equal("http://fleet.example/card/qrcode?serial=DL1001&size=4", card.QrCodeUrl);

            // Each menu row must open its own page type, and the test pops back before tapping the
            // next row.
            foreach (var (row, pageType) in new[] { ("Scan QR code", typeof(QrScannerPage)), ("Top up card", typeof(WebViewPage)), ("Gift money", typeof(GiftMoneyPage)), ("Card history", typeof(PaymentHistoryPage)), ("Change PIN", typeof(ChangePinPageV3)) })
            {
                TapText(page, row);
                Until(() => Top.GetType() == pageType);
                Top.Navigation.PopAsync();
                // The pause lets the pop settle before the next row is looked up on the card page.
                System.Threading.Thread.Sleep(600);
            }
        }

        [Fact]
        public void BalanceShowsTheRefetchedMoneyAndHidesAgain()
        {
            var page = OpenFromDrawer("0901000001");
            var card = (MemberCardG7ViewModel)page.BindingContext;
            // Showing the balance refetches it: the card page showed 2.000.000 đ, and the fresh
            // lookup gives 1.250.000 đ with a 30.000 đ bonus.
            card.CardTotalMoney.Command.Execute(null);
            Until(() => card.CardTotalMoney.IsVisible);
            Assert.Equal(("1.250.000 đ", "30.000 đ"), (card.CardTotalMoney.Text, card.CardBonusMoney));
            System.Threading.Thread.Sleep(600);
            // A second tap, after a pause, masks the amount as "******" and hides it again.
            card.CardTotalMoney.Command.Execute(null);
            Assert.Equal(("******", false), (card.CardTotalMoney.Text, card.CardTotalMoney.IsVisible));
        }

        [Fact]
        public void ARejectedRefetchShowsTheCachedMoney()
        {
            // This user's lookup ends in a dialog because of the locked-card case in
            // LockedAndExpiredCardsShowTheirDialog, so the refetch is rejected. After Cancel, the
            // card passed in is shown: 50000 appears as "50.000 đ".
            Launch("0901000007");
            var card = Card(new MemberCardV7Model { Serial = "DL3001", CurrentMoney = 50000, BonusMoney = 1000 });
            card.CardTotalMoney.Command.Execute(null);
            Until(() => Popup is PairDialog);
            Tap(Find<Button>(Popup).First(b => b.Text == "Cancel"));
            Until(() => card.CardTotalMoney.IsVisible);
            Assert.Equal("50.000 đ", card.CardTotalMoney.Text);
        }

        [Fact]
        public void PinChangesAreStoredAndShownAndTheReloadKeepsTheStatus()
        {
            Launch("0901000001");
            // With IsPin on in config, the menu shows "Payment PIN" instead of "Change PIN".
            ConfigParam.GetMemberCardAndBonusPointConfig().IsPin = true;
            // Opens the card page straight from a card whose PIN is 1234, without the drawer.
            Shared.Business.PageMap.Next(NavigationNextPage.Current.GetMemberCardPage(new MemberCardParam { Status = CardPaymentStatus.Success, Message = "Active", AssociateCard = new MemberCardV7Model { Serial = "DL1001", PaymentPin = "1234" } }));
            var card = (MemberCardG7ViewModel)Top.BindingContext;
            TapText(Top, "Payment PIN");
            Until(() => Top is ShowPinPage);
            Assert.Contains("1234", Texts(Top));
            // From ShowPinPage, the only button leads to ChangePinPageV3. There the first entry
            // takes the new PIN, the second takes the confirmation, and the only button submits.
            void Change(string pin, string confirm)
            {
                Tap(Find<Button>(Top).Single());
                Until(() => Top is ChangePinPageV3);
                Type<Entry>(0, pin);
                Type<Entry>(1, confirm);
                Tap(Find<Button>(Top).Single());
            }
            // A confirmation that does not match keeps the change page open and shows PinNotMatch.
            // Correcting only the confirmation then submits.
            Change("5678", "5679");
            Assert.Contains(Shared.Business.Resources.Strings.PinNotMatch, Texts(Top));
            Type<Entry>(1, "5678");
            Tap(Find<Button>(Top).Single());
            // After a change the card is reloaded: the serial and name come back from the server,
            // and the status stays "Active".
            Until(() => Top is ShowPinPage && card.Serial == "DL1001" && card.UserName == "AN NGUYEN");
            Assert.Equal("Active", card.CardStatus);
            Assert.Contains("5678", Texts(Top));
            Change("2468", "2468");
            Until(() => Top is ShowPinPage && Texts(Top).Contains("2468"));
            // Reading the card back through the lookup shows the server stored the last PIN, not
            // only the screen.
            CustGetCardDetailV7Response stored = null;
            MemberCardUtils.GetMemberCard(response => stored = response, false);
            Until(() => stored != null);
            Assert.Equal("2468", stored.AssociateCard.PaymentPin);
        }

        [Fact]
        public void TiersGiveTheirColoursUnlessTheServerSetsThem()
        {
            Launch();
            // Cards without CardColor get their tier's defaults. A Gold card with a server
            // CardColor takes the server's labels and colours instead.
            var silver = Card(new MemberCardV7Model { MemberRankEnum = MemberRankEnum.Silver });
            var platinum = Card(new MemberCardV7Model { MemberRankEnum = MemberRankEnum.Platinum });
            var normal = Card(new MemberCardV7Model { MemberRankEnum = MemberRankEnum.Normal });
            var server = Card(new MemberCardV7Model { MemberRankEnum = MemberRankEnum.Gold, CardColor = new CardColorSet { TextColor = "#FFFFFF", AccountBgColor = "#6A1B9A", CardColor = "#4A148C", VipLabel = "VIP", RankLabel = "Partner" } });
            Assert.Equal(("", "Silver", Color.FromHex("#1A2A51")), (silver.VipLabel, silver.RankLabel, silver.CardColor));
            Assert.Equal(("VVIP", "Platinum", Color.FromHex("#201E1E")), (platinum.VipLabel, platinum.RankLabel, platinum.CardColor));
            // Normal has no labels and shares the colour Gold shows in the first test.
            Assert.Equal(("", "", Color.FromHex("#F8CA50")), (normal.VipLabel, normal.RankLabel, normal.CardColor));
            Assert.Equal(("VIP", "Partner", Color.FromHex("#4A148C"), Color.FromHex("#6A1B9A")), (server.VipLabel, server.RankLabel, server.CardColor, server.AccountBgColor));
        }

        [Fact]
        public void AReloadOfAnUnlimitedCardHidesTheExpiry()
        {
            Launch();
            var card = Card(new MemberCardV7Model { ExpireDate = 1893456000000 });
            Assert.True(card.CardExpireDate.IsVisible);
            // A second load whose card is unlimited hides the expiry the first load showed, even
            // without a Status.
            card.LoadSucceed(new MemberCardParam { AssociateCard = new MemberCardV7Model { ExpireDate = 1893456000000, IsUnlimited = true } });
            Assert.False(card.CardExpireDate.IsVisible);
        }

        [Fact]
        public void MenuRowsFollowTheCardBeforeTheSettings()
        {
            Launch();
            // The same config object is read by every Card built below, so each change applies to
            // the assertions that follow it.
            var config = ConfigParam.GetMemberCardAndBonusPointConfig();
            config.IsPin = true;
            Assert.Contains("Payment PIN", Card(new MemberCardV7Model()).DataSet.Select(row => row.DrawerName));
            // A card with IsPin false shows "Change PIN" while config IsChangePin is on, and loses
            // it once that is off.
            Assert.Contains("Change PIN", Card(new MemberCardV7Model { IsPin = false }).DataSet.Select(row => row.DrawerName));
            config.IsChangePin = false;
            Assert.DoesNotContain("Change PIN", Card(new MemberCardV7Model { IsPin = false }).DataSet.Select(row => row.DrawerName));

            // Debt-fee cards drop "Gift money" unless the card sets IsGiftMoney. Turning
            // UseGiftMoneyFeature off drops it even for a default card.
            Assert.DoesNotContain("Gift money", Card(new MemberCardV7Model { PaidMethod = CardPaidMethod.DebtFee }).DataSet.Select(row => row.DrawerName));
            Assert.Contains("Gift money", Card(new MemberCardV7Model { PaidMethod = CardPaidMethod.DebtFee, IsGiftMoney = true }).DataSet.Select(row => row.DrawerName));
            config.UseGiftMoneyFeature = false;
            Assert.DoesNotContain("Gift money", Card(new MemberCardV7Model()).DataSet.Select(row => row.DrawerName));
        }
    }
}
