using System;
using Shared.Business.Storage;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book
{
    /// <summary>How the booking step was reached; values combine as flags.</summary>
    [Flags]
    public enum BookingFragmentByTrip
    {
        None = 0,
        BackFormConfirm = 1,
        BackFromViewCar = 2,
        BookAgainFromHistory = 4,
        BackWithDoneStatus = 8,
        BackToDashboard = 16
    }

    public class BookingFragmentParam
    {
        public BookingFragmentParam(BookingFragmentByTrip state)
        {
            State = state;
        }

        public BookingFragmentByTrip State { get; }
    }

    public static class BookingUtils
    {
        /// <summary>Tells the home booking page to go on to the booking step for <paramref name="type"/>.</summary>
        public const string ShowBookingFragmentOfTripMessage = "ShowBookingFragmentOfTrip";

        /// <summary>Leaves booking for the dashboard at the root, with a fresh booking.</summary>
        public static void OnBackButtonPressedToDashboard(ActiveBookedStore activeBooked)
        {
            activeBooked.ResetBookingTaxi();
            Application.Current.MainPage.Navigation.PopToRootAsync();
        }

        public static void ShowBookingFragmentOfTrip(BookingFragmentByTrip type)
        {
            MessagingCenter.Send(Application.Current, ShowBookingFragmentOfTripMessage, type);
        }
    }
}
