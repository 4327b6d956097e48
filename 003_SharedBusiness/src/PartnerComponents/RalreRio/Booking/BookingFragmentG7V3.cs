/*
 * The booking step's grid and its Book now button. The destination entry binds two-way straight to
 * SessionStore.ActiveBooked. A ContentView shows whatever NextFragment.BookingNowButton is, found
 * through the inherited binding context.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    /// <summary>The booking step: where to go, and the booking-now button of the partner's steps.</summary>
    public class BookingFragmentG7V3 : MainGrid
    {
        public BookingFragmentG7V3(BookingFragmentParam param)
        {
            // The entry has its own BindingContext, so typed text goes into the active booking,
            // which BookNow later checks with IsValidDstAddress.
            var destination = new Entry { Placeholder = Strings.Destination, BindingContext = SessionStore.ActiveBooked };
            destination.SetBinding(Entry.TextProperty, nameof(ActiveBookedStore.DstAddress), BindingMode.TwoWay);
            var button = new ContentView();
            // This path resolves only when the inherited context is the booking page's view model.
            button.SetBinding(ContentView.ContentProperty, "NextFragment.BookingNowButton");
            Children.Add(new StackLayout { Children = { destination, button } });
        }
    }

    /// <summary>Book now: a tap runs the home page's BookNowCommand.</summary>
    public class BookingNowButtonG7 : TextButton
    {
        public BookingNowButtonG7()
        {
            Text = Strings.BookingNow;
            AllCaps = true;
            var tap = new TapGestureRecognizer();
            // Binds by name to BookNowCommand of the inherited context, so a tap works only inside
            // a view tree whose context has that command.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "BookNowCommand");
            GestureRecognizers.Add(tap);
        }
    }
}
