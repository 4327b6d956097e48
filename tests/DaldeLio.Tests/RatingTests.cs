/*
 * Drives the post-trip rating screens shown on Home and checks what the local server receives.
 * Rate signs in, picks the rating page type in config, asks Home to show the rating for a trip,
 * and sets the stars, which loads the reasons. Tests then tap reasons, add a comment or tip, and
 * send. ReceivedFor reads the server's record of ratings over HTTP and returns the one for a trip
 * id, or null when none was sent. Each test uses its own trip id.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Threading;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.CalviRio;
using Shared.Business.PartnerComponents.DaldeLio.Rating;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Shared.Business.Storage.Constant;
using Shared.Core.Dialog;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using Xunit;
using static DaldeLio.Tests.Driver;

namespace DaldeLio.Tests
{
    public class RatingTests
    {
        /// <summary>
        /// A blocking GET; the response must be a JSON array.
        /// </summary>
        private static JsonArray Received() => JsonNode.Parse(new HttpClient().GetStringAsync(ServerUrl + "/api/rating/received").Result).AsArray();

        /// <summary>
        /// SingleOrDefault throws if two ratings share a trip id, so each test needs a distinct id.
        /// </summary>
        private static JsonObject ReceivedFor(string tripId) => Received().Select(r => r.AsObject()).SingleOrDefault(r => (string)r["TripId"] == tripId);

        /// <summary>Opens the rating of a finished trip on the home page and picks the stars.</summary>
        private static (BookingPageOfG7ViewModel Home, View Screen, RatingMainGridG7ViewModel Rating) Rate(RatingPageType type, string tripId, int stars)
        {
            Launch("0901000001");
            // Set before ShowBookingRating so the chosen type decides which view gets built.
            ConfigParam.GetRatingConfig().PageType = type;
            var home = (BookingPageOfG7ViewModel)Top.BindingContext;
            home.NextFragment.ShowBookingRating(new RatingParam { TripId = tripId, DriverName = "Minh Tran", DriverImage = "" });
            // The rating replaces Home's current view instead of pushing a page, so the view and
            // its view model are read from there.
            var rating = (RatingMainGridG7ViewModel)home.CurrentView.BindingContext;
            // Setting the stars loads the reason list, and the wait covers both the load state and
            // the data.
            Find<SfRating>(home.CurrentView).Single().Value = stars;
            Until(() => rating.WaitState == LoadState.Done && rating.DataSet != null);
            return (home, home.CurrentView, rating);
        }

        private static void Comment(RatingMainGridG7ViewModel rating, string text)
        {
            // Opens a popup with one entry, whose only button confirms the comment.
            rating.FeedbackCommand.Execute(null);
            ((Entry)Find<Entry>(PopupNavigation.Instance.PopupStack.Last()).Single()).Text = text;
            Tap(Find<Button>(Popup).Single());
        }

        [Fact]
        public void G7V5SendsStarsReasonsCommentAndTip()
        {
            var (home, screen, rating) = Rate(RatingPageType.G7V2, "trip-g7v5", 3);
            Assert.IsType<RatingMainGridG7V5>(screen);
            // Home's header is hidden while the rating view is shown.
            Assert.False(home.Header.IsVisible);
            Assert.Contains("Minh Tran", Texts(screen));
            Assert.Equal(new[] { "Car was not clean", "Took a longer route", "Late pick-up" }, rating.DataSet.Select(r => r.NameVi));
            // "Car was not clean" and "Late pick-up" are the first and third rows for 3 stars, and
            // they are sent as reason ids 3 and 5.
            TapText(screen, "Car was not clean");
            Thread.Sleep(600);
            TapText(screen, "Late pick-up");
            Comment(rating, "Smelled of smoke");
            TapText(screen, "20.000 đ");
            TapText(screen, "SEND");
            // A successful send puts the booking fragment back on Home.
            Until(() => home.CurrentView is BookingFragmentG7V3);

            var sent = ReceivedFor("trip-g7v5");
            Assert.Equal((3, "Smelled of smoke", 20000), ((int)sent["Star"], (string)sent["Comment"], (int)sent["Tip"]));
            Assert.Equal(new[] { 3, 5 }, sent["ReasonIds"].AsArray().Select(id => (int)id));
        }

        [Fact]
        public void ATipAboveTheLimitShowsTheErrorAndBackSendsNothing()
        {
            var (home, screen, rating) = Rate(RatingPageType.G7V2, "trip-tip", 4);
            // Four stars show no reason list.
            Assert.False(rating.RatingStarViewModel.IsReasonListShow);
            rating.TipMoneyEntry.Command.Execute(null);
            ((Entry)Find<Entry>(Popup).Single()).Text = "600000";
            Tap(Find<Button>(Popup).Single());
            rating.SendRatingCommand.Execute(null);
            Assert.True(rating.ErrorMessage.IsVisible);
            Assert.Contains(Shared.Business.Resources.Strings.TipTooHigh, Texts(screen));
            Assert.Same(screen, home.CurrentView);

            // Going back returns to booking without sending anything.
            rating.BackCommand.Execute(null);
            Assert.IsType<BookingFragmentG7V3>(home.CurrentView);
            Assert.Null(ReceivedFor("trip-tip"));
        }

        [Fact]
        public void LeavingARatingShowsTheHeaderAndItsDrawerAgain()
        {
            var (home, _, rating) = Rate(RatingPageType.G7V2, "trip-header", 4);
            // The drawer label is hidden during rating and comes back after Back. Tapping it opens
            // the drawer, whose "Account" row is then on screen.
            Assert.DoesNotContain("\uf0c9", Texts(Top));
            rating.BackCommand.Execute(null);
            Assert.IsType<BookingFragmentG7V3>(home.CurrentView);
            Assert.Contains("\uf0c9", Texts(Top));
            TapText(Top, "\uf0c9");
            Assert.Contains("Account", Texts(Top));
        }

        [Fact]
        public void OtherPageTypeUsesTheG7GridAndSendsTickedReasons()
        {
            // The G7 type builds RatingMainGridG7, and one star with "Unsafe driving" is sent as
            // reason id 2.
            var (home, screen, rating) = Rate(RatingPageType.G7, "trip-g7", 1);
            Assert.IsType<RatingMainGridG7>(screen);
            TapText(screen, "Unsafe driving");
            Comment(rating, "Too fast");
            TapText(screen, "SEND");
            Until(() => home.CurrentView is BookingFragmentG7V3);
            var sent = ReceivedFor("trip-g7");
            Assert.Equal((1, "Too fast", 2), ((int)sent["Star"], (string)sent["Comment"], (int)sent["ReasonIds"].AsArray().Single()));
        }

        [Fact]
        public void JalvoVanPicksOneReasonAtATimeAndSendsTheOtherComment()
        {
            Launch("0901000001");
            // Built directly rather than through Home, so the fragment is checked on its own.
            var screen = new RatingFragmentJalvoVan(new RatingParam { TripId = "trip-jalvovan", DriverName = "Lan Pham", DriverImage = "" });
            var rating = (RatingFragmentJalvoVanViewModel)screen.BindingContext;
            Assert.Contains("Lan Pham", Texts(screen));
            var shimmer = Find<Syncfusion.XForms.Shimmer.SfShimmer>(screen).Single();
            // Forcing the waiting state shows the shimmer. Once the stars' reasons have loaded, it
            // is hidden and the list is shown.
            rating.WaitState = LoadState.WaitState;
            Assert.True(shimmer.IsVisible);
            Find<SfRating>(screen).Single().Value = 3;
            Until(() => rating.WaitState == LoadState.Done && rating.DataSet != null);
            Assert.False(shimmer.IsVisible);
            Assert.True(Find<Syncfusion.ListView.XForms.SfListView>(screen).Single().IsVisible);

            TapText(screen, "Car was not clean");
            Thread.Sleep(600);
            TapText(screen, "Took a longer route");
            // Only one reason stays active: tapping a second reason replaces the first, leaving id
            // 4.
            Assert.Equal(new[] { 4 }, rating.DataSet.Where(r => r.IsActive).Select(r => r.Id));
            Thread.Sleep(600);
            // "Other" clears every reason and reveals the comment entry by making its parent
            // visible.
            TapText(screen, "Other");
            Assert.DoesNotContain(rating.DataSet, r => r.IsActive);
            Assert.Contains(Find<Shared.Core.Widget.JEntry>(screen), e => ((View)e.Parent).IsVisible);
            Comment(rating, "Music too loud");
            rating.SendRatingCommand.Execute(null);
            // Nothing on screen marks the send, so the test polls the server until the rating
            // arrives.
            Until(() => ReceivedFor("trip-jalvovan") != null);
            Assert.Equal("Music too loud", (string)ReceivedFor("trip-jalvovan")["Comment"]);
        }

        [Fact]
        public void AFailedSendShowsTheErrorAndStays()
        {
            var (home, screen, rating) = Rate(RatingPageType.G7V2, "trip-failed", 2);
            // The HTTP URL moves off the local server only after the reasons have loaded, so just
            // the send fails.
            Shared.Business.Storage.SessionStore.RegistryDomain("fleet.example", 13002, "http://127.0.0.1:9", "http://fleet.example");
            rating.SendRatingCommand.Execute(null);
            Until(() => Popup is PairDialog);
            Assert.Contains(Shared.Business.Resources.Strings.SendRatingFail, Texts(Popup));
            Assert.Same(screen, home.CurrentView);
        }
    }
}
