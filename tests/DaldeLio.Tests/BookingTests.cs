/*
 * Exercises the G7 home booking flow and the pages it opens. Most tests launch signed in and take
 * BookingPageOfG7ViewModel from the top page. They call its NextFragment with a
 * BookingFragmentByTrip reason. Then they check which fragment is CurrentView, what
 * SessionStore.ActiveBooked holds and what BookedHistoryDao returns. Other tests cover back
 * navigation clearing the booking, the dashboard theme, pages opened from the menu or
 * NavigationNextPage with the data they were given, and the GalteTix history tab's XAML.
 */
using System.Linq;
using Shared.Business.Components;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.CalviRio;
using Shared.Business.PartnerComponents.CalviRio.Account;
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.PartnerComponents.GalteTix.History;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xunit;
using static DaldeLio.Tests.Driver;

namespace DaldeLio.Tests
{
    public class BookingTests
    {
        private static BookingPageOfG7ViewModel Home()
        {
            Launch("0901000001");
            return (BookingPageOfG7ViewModel)Top.BindingContext;
        }

        [Fact]
        public void BookNowGoesToConfirmAndBackClearsTheBooking()
        {
            // Book now needs a destination in entry 0. Comment and price are put in the session so
            // the test can later see back navigation clear them.
            var home = Home();
            Assert.IsType<BookingFragmentG7V3>(home.CurrentView);
            Type<Entry>(0, "Ben Thanh Market");
            SessionStore.ActiveBooked.Comment = "gate 2";
            SessionStore.ActiveBooked.VehiclePrice = 45000;
            Tap(Find<BookingNowButtonG7>(Top).Single());
            // Booking must switch to the confirm fragment, show the header icon and add the
            // destination to booked history.
            Assert.IsType<ConfirmFragmentG7V3>(home.CurrentView);
            Assert.True(home.Header.IsVisibleIcon);
            Assert.Contains(BookedHistoryDao.GetAll(), trip => trip.DstAddress == "Ben Thanh Market");

            // SendBackButtonPressed returns true when the page handles back itself. Here that
            // means returning to the booking fragment, hiding the icon and resetting destination,
            // comment and price to null, null and 0.
            Assert.True(Top.SendBackButtonPressed());
            Assert.IsType<BookingFragmentG7V3>(home.CurrentView);
            Assert.False(home.Header.IsVisibleIcon);
            var booked = SessionStore.ActiveBooked;
            Assert.Equal((null, null, 0), (booked.DstAddress, booked.Comment, booked.VehiclePrice));
        }

        [Fact]
        public void ReturnsToTheStepThatTheirStateAsksFor()
        {
            var home = Home();
            // BookAgainFromHistory and BackFromViewCar both lead to confirm, but BackFromViewCar
            // falls back to booking once the trip type is LongTrip.
            home.NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BookAgainFromHistory));
            Assert.IsType<ConfirmFragmentG7V3>(home.CurrentView);
            home.NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFromViewCar));
            Assert.IsType<ConfirmFragmentG7V3>(home.CurrentView);
            SessionStore.ActiveBooked.BookTripType = BookTripType.LongTrip;
            home.NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFromViewCar));
            Assert.IsType<BookingFragmentG7V3>(home.CurrentView);

            // The ConfirmFragmentParam given must reach the fragment as the same object, as
            // Assert.Same checks.
            var confirm = new ConfirmFragmentParam();
            home.NextFragment.ShowConfirmFragment(new BookingFragmentParam(BookingFragmentByTrip.None), confirm);
            Assert.Same(confirm, ((ConfirmFragmentG7V3)home.CurrentView).Param);
        }

        [Fact]
        public void AFinishedTripResetsTheBookingAndEmptiesHistory()
        {
            var home = Home();
            BookedHistoryDao.Insert("Tan Son Nhat Airport");
            SessionStore.ActiveBooked.DstAddress = "Tan Son Nhat Airport";
            SessionStore.ActiveBooked.BookTripType = BookTripType.LongTrip;
            // Reason None clears the destination and empties history but keeps LongTrip.
            // BackWithDoneStatus also resets the type to Taxi and shows the booking fragment.
            home.NextFragment.ShowBookingFragmentOfTrip(BookingFragmentByTrip.None);
            Assert.Equal((BookTripType.LongTrip, null), (SessionStore.ActiveBooked.BookTripType, SessionStore.ActiveBooked.DstAddress));
            Assert.Empty(BookedHistoryDao.GetAll());

            BookedHistoryDao.Insert("District 7");
            home.NextFragment.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackWithDoneStatus);
            Assert.Equal(BookTripType.Taxi, SessionStore.ActiveBooked.BookTripType);
            Assert.Empty(BookedHistoryDao.GetAll());
            Assert.IsType<BookingFragmentG7V3>(home.CurrentView);
        }

        [Fact]
        public void TheDashboardThemeGoesBackToTheDashboard()
        {
            Launch("0901000001");
            var dashboard = Top;
            // The theme flag is set after launch and before this push, so BackToDashboard must
            // return to the page that was on top before the push.
            ConfigParam.Settings.Theme.IsDashboard = true;
            Top.Navigation.PushAsync(NavigationNextPage.Current.GetHomeBookingPage());
            var home = (BookingPageOfG7ViewModel)Top.BindingContext;
            home.NextFragment.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackToDashboard);
            Until(() => Top == dashboard);
        }

        [Fact]
        public void DrawerAndPageChoicesOpenTheirPages()
        {
            Launch("0901000001");
            TapText(Top, "Account");
            Until(() => Top is AccountDetailOfG7Page);
            Assert.Contains("An Nguyen", Texts(Top));

            // A page opened through NavigationNextPage must show the address passed in its params.
            NavigationNextPage.Current.ShowHighlightLocationPage(new HighlightLocationPageParams { Title = "Pick-up", Address = "12 Le Loi" });
            Until(() => Top is HighlightLocationPageV2);
            Assert.Contains("12 Le Loi", Texts(Top));

            // After a Launch with no phone, the number typed before Sign up must appear on
            // SignUpG7Page.
            Launch();
            Type<Entry>(0, "0909999999");
            Tap(Find<Button>(Top).First(b => b.Text == "Sign up"));
            Until(() => Top is SignUpG7Page);
            Assert.Contains("0909999999", Texts(Top));
        }

        [Fact]
        public void HistoryTabLoadsItsXamlWithItsWaitLayout()
        {
            // The tab is built without launching the app. The WaitLayout found by name must be its
            // only child, so the XAML wraps the whole tab in it.
            var tab = new HistoryTabViewGalteTix();
            Assert.IsType<WaitLayout>(tab.FindByName<WaitLayout>("WaitLayout"));
            Assert.Same(tab.Children.Single(), tab.FindByName<WaitLayout>("WaitLayout"));
        }
    }
}
