/*
 * Covers signing in and the member card lookup in MemberCardUtils.GetMemberCard. The lookup tests
 * sign in as seeded users whose cards lead to different outcomes: the card handed to the callback,
 * the creation or association pages, or a dialog. Others vary the API versions in settings, or
 * point the HTTP URL at a server that fails, to check which endpoints are called and whether an
 * error reaches the caller's handler or a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.MemberCard.AssociateCard;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.CalviRio;
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.Storage;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Shared.Core.Dialog;
using Xamarin.Forms;
using Xunit;
using static DaldeLio.Tests.Driver;

namespace DaldeLio.Tests
{
    public class SignInTests
    {
        [Fact]
        public void KnownPhoneAndPasswordLandOnHomeBooking()
        {
            Launch("0901000001");
            Assert.IsType<BookingPageOfG7>(Top);
            // The name comes from the server's user record.
            Assert.Equal("An Nguyen", SessionStore.User.Name);
        }

        [Fact]
        public void WrongPasswordShowsTheServersMessageAndStays()
        {
            Launch("0901000001", "wrong");
            // The server's message appears in a popup, the sign-in page stays, and no user is
            // stored.
            Assert.Contains("Wrong phone number or password.", Texts(Popup));
            Assert.IsType<SignInPageOfG7>(Top);
            Assert.Null(SessionStore.User);
        }
    }

    public class MemberCardLookupTests
    {
        /// <summary>
        /// The lookup reports through a callback, so the helper polls until it has fired.
        /// </summary>
        private static CustGetCardDetailV7Response Get()
        {
            CustGetCardDetailV7Response card = null;
            MemberCardUtils.GetMemberCard(response => card = response, false);
            Until(() => card != null);
            return card;
        }

        private static PairDialog DialogAfterLookup(string phone)
        {
            Launch(phone);
            // These users should get a dialog; the test waits for the dialog, not for the
            // callback.
            MemberCardUtils.GetMemberCard(response => throw new Exception("not an acceptable card"), false);
            Until(() => Popup is PairDialog);
            return (PairDialog)Popup;
        }

        [Fact]
        public void EveryApiVersionGivesTheSameCard()
        {
            Launch("0901000002");
            var cards = new List<CustGetCardDetailV7Response>();
            // Newest with an older version, one middle version, one older version, and none: every
            // setting must give the same card for this user.
            foreach (var versions in new[] { new[] { VersionApi.V2024110400, VersionApi.V2024060400 }, new[] { VersionApi.V2024081900 }, new[] { VersionApi.V2024060400 }, new VersionApi[0] })
            {
                ConfigParam.Settings.VersionApi = versions.ToList();
                cards.Add(Get());
            }
            Assert.All(cards, card =>
            {
                Assert.Equal(CardPaymentStatus.Success, card.Status);
                Assert.Equal(("DL1002", 400000, 1893456000000L, "#4A148C"), (card.AssociateCard.Serial, card.AssociateCard.CurrentMoney, card.AssociateCard.ExpireDate, card.AssociateCard.CardColor.CardColor));
            });
        }

        [Fact]
        public void OnlyTheOlderVersionsAreSentAgainAfterAFailedCall()
        {
            Launch("0901000001");
            // Binding a TcpListener to port 0 finds a free port, which HttpListener needs as a
            // fixed prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var calls = new Dictionary<string, int>();
            // Answers every request with 500 and counts the calls per path under a lock.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    lock (calls) calls[context.Request.Url.AbsolutePath] = calls.GetValueOrDefault(context.Request.Url.AbsolutePath) + 1;
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            });
            SessionStore.RegistryDomain("fleet.example", 13002, $"http://127.0.0.1:{port}", "http://fleet.example");
            // Each run sets a single version, or none, and waits for NetworkError before the next
            // run.
            foreach (var version in new VersionApi?[] { VersionApi.V2024110400, VersionApi.V2024081900, VersionApi.V2024060400, null })
            {
                ConfigParam.Settings.VersionApi = version == null ? new List<VersionApi>() : new List<VersionApi> { version.Value };
                ErrorCode? failed = null;
                MemberCardUtils.GetMemberCard(card => { }, false, (code, response) => failed = code);
                Until(() => failed == ErrorCode.NetworkError);
            }
            listener.Stop();
            // Over the four runs, six requests arrive: the v7 and v6 paths once each, and the v5
            // and v4 paths twice each.
            Assert.Equal(new Dictionary<string, int> { ["/api/card/v7"] = 1, ["/api/card/v6"] = 1, ["/api/card/v5"] = 2, ["/api/card/v4"] = 2 }, calls);
        }

        [Fact]
        public void NoCardOpensCreationWhenAllowedAndOtherwiseTheCallDialog()
        {
            Launch("0901000004");
            MemberCardUtils.GetMemberCard(card => { }, false);
            // This user has no card, so with adding allowed the lookup opens the creation page.
            Until(() => Top is CreateMemberCardPage);

            ConfigParam.GetMemberCardAndBonusPointConfig().IsAdd = false;
            MemberCardUtils.GetMemberCard(card => { }, false);
            Until(() => Popup is PairDialog);
            Assert.Contains(Shared.Core.Resources.Strings.MemberCardNotExist, Texts(Popup));
            // Tapping the dialog's Call button shows the hotline.
            Tap(Find<Button>(Popup).First(b => b.Text == "Call"));
            Until(() => Texts(Popup).Contains("Hotline: 1900 6868"));
        }

        [Fact]
        public void CandidateCardsOpenTheListOrTheLinkPage()
        {
            // One user's candidate cards open the list page, and another's open the link page.
            Launch("0901000005");
            MemberCardUtils.GetMemberCard(card => { }, false);
            Until(() => Top is ListAssociateCardPage);
            Assert.Contains("DL2002 EM VO FAMILY", Texts(Top));

            Launch("0901000006");
            MemberCardUtils.GetMemberCard(card => { }, false);
            Until(() => Top is AssociateMemberCardPage);
            Assert.Contains("DL2001 EM VO COMPANY", Texts(Top));
        }

        [Fact]
        public void LockedAndExpiredCardsShowTheirDialog()
        {
            Assert.Contains(Shared.Core.Resources.Strings.MemberCardLock, Texts(DialogAfterLookup("0901000007")));
            Assert.Contains(Shared.Core.Resources.Strings.MemberCardTimeNotValid, Texts(DialogAfterLookup("0901000008")));
        }

        [Fact]
        public void AStoppedServerShowsTheErrorDialogUnlessTheCallerTakesTheError()
        {
            Launch("0901000001");
            // With an error handler, the failure goes only to the handler and no popup opens.
            // Without one, a dialog shows CustGetCardDetailFail.
            SessionStore.RegistryDomain("fleet.example", 13002, "http://127.0.0.1:9", "http://fleet.example");
            ErrorCode? failed = null;
            MemberCardUtils.GetMemberCard(card => { }, false, (code, response) => failed = code);
            Until(() => failed == ErrorCode.NetworkError);
            Assert.Null(Popup);

            MemberCardUtils.GetMemberCard(card => { }, false);
            Until(() => Popup is PairDialog);
            Assert.Contains(Shared.Core.Resources.Strings.CustGetCardDetailFail, Texts(Popup));
        }
    }
}
