/*
 * Routes navigation for one partner variant. NavigationNextPageOfG7V3 overrides the shared
 * navigation hooks to open variant pages, several of them from the CalviRio namespace. It also
 * returns a NextFragmentOfG7V3 bound to the caller's page view model. That fragment class chooses
 * which booking view to show inside the page view model. It switches between a booking-confirm
 * view and a confirm view based on the state flags passed in, the trip type and whether the active
 * booking has a valid destination. Both classes read shared state from SessionStore.ActiveBooked
 * and config from ConfigParam. The back paths clear parts of that booking before they show the
 * next view.
 */
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.CalviRio.Account;
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.PartnerComponents.RalreRio.MemberCard;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Core.Binary;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using BookingNowButtonG7 = Shared.Business.PartnerComponents.RalreRio.Booking.BookingNowButtonG7;
using SignInPageOfG7 = Shared.Business.PartnerComponents.CalviRio.Register.SignInPageOfG7;

namespace Shared.Business.PartnerComponents.RalreRio
{
    public class NavigationNextPageOfG7V3 : NavigationNextPage
    {
        
        /// <summary>
        /// A new fragment is built on every call, tied to the given page view model.
        /// </summary>
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentOfG7V3(pageViewModel);
        }

        public override LfContentPage GetHomeBookingPage()
        {
            // The home booking page comes from the CalviRio namespace, not from RalreRio.
            return new Shared.Business.PartnerComponents.CalviRio.BookingPageOfG7();
        }

        public override void ShowMainBooking()
        {
            // Passes true to the base ShowHomeBookingPage.
            ShowHomeBookingPage(true);
        }

        public override void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailOfG7Page());
        }

        public override void ShowAccountEditPage()
        {
            // Only the ConfirmRef account config gets the DORMEVO edit page; any other value uses
            // the shared page.
            if (ConfigParam.GetAccountConfig().Temp == AccountConfigTemp.ConfirmRef)
            {
                
                NavigationUtils.NextOnly(new AccountEditPageG7());
                return;
            }
            NavigationUtils.NextOnly(new AccountEditPage());
        }

        public override Page GetSignInPage(SignInParam param)
        {
            return  new SignInPageOfG7(param);
        }

        public override void ShowHighlightLocationPage(HighlightLocationPageParams param)
        {
            
            PageMap.Next(new HighlightLocationPageV2(param));
            
        }

        public override ContentPage GetMemberCardPage(MemberCardParam response)
        {
            return new MemberCardPageG7(response);
        }

        public override Page GetSignUpPage(RegisterParam registerParam)
        {
            return new Shared.Business.PartnerComponents.CalviRio.Register.SignUpG7Page(registerParam);
        }
    }



    public class NextFragmentOfG7V3 : NextFragment
    {
        public NextFragmentOfG7V3(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }
        /// <summary>
        /// Hides the header icon before showing the booking view; ShowConfirmFragment turns it back
        /// on, so each switch sets the icon explicitly.
        /// </summary>
        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            
            IPageViewModel.Header.IsVisibleIcon = false;
            IPageViewModel.ShowView(new BookingFragmentG7V3(param));
        }
        
        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {

            IPageViewModel.Header.IsVisibleIcon = true;
            IPageViewModel.ShowView(new ConfirmFragmentG7V3(param));
        }

        public override void ShowBookingRating(RatingParam param)
        {
            // The rating view hides the header. Page type G7V2 uses the V5 grid and any other type
            // uses the DORMEVO grid.
            IPageViewModel.Header.SetHideHeader();
            if(ConfigParam.GetRatingConfig().PageType == RatingPageType.G7V2)
                IPageViewModel.ShowView(new RatingMainGridG7V5(param));
            else
                IPageViewModel.ShowView(new RatingMainGridG7(param));
        }

        public override void ShowConfirmFragment(Components.Home.Book.BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
        {
            // Any non-null confirm param sends the user to the confirm step with that param. The
            // booking param is used only when the confirm param is null.
            if (param != null)
            { 
                ShowConfirmFragment(param);
                return;
            }
            ShowBookingConfirmFragment(bookingFragmentParam);
        }

        /// <summary>
        /// Clears the other user, comment, both destination addresses, vehicle price and promotion
        /// from the active booking. It then reopens the booking flow with the BackFormConfirm state
        /// and returns true.
        /// </summary>
        public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param)
        {
            activeBooked.ResetOtherUser();
            activeBooked.ResetComment();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetVehiclePrice();
            activeBooked.ResetPromotion();
            ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFormConfirm));
            return true;
        }
        
        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            // This case uses exact equality while the later checks use IsFlag. For example, a
            // state equal to BookAgainFromHistory goes straight to the confirm view with no param.
            if(param.State == BookingFragmentByTrip.BookAgainFromHistory)
            {
                ShowConfirmFragment();
                return;
            }
            // Coming back from the car view, a non-long trip goes to the confirm view. A long trip
            // goes to the booking-confirm view with the same param.
            if (param.State.IsFlag(BookingFragmentByTrip.BackFromViewCar))
            {
                if (SessionStore.ActiveBooked.BookTripType != Shared.Connect.Constant.BookTripType.LongTrip)
                {
                    ShowConfirmFragment();
                }

                else
                {
                    ShowBookingConfirmFragment(param);
                }

                return;
            }
            
            
            // For any other state, a valid destination skips to the confirm view; without one the
            // booking-confirm view is shown.
            if(SessionStore.ActiveBooked.IsValidDstAddress() )
            {
                ShowConfirmFragment();
                return;
            }
            ShowBookingConfirmFragment(param);
        }

        public override void ShowBookingFragmentOfTrip(BookingFragmentByTrip type)
        {
            // A done-status flag runs the finish-booking reset. Otherwise the taxi booking is
            // reset, and for a long trip BookTripType is written back to LongTrip afterwards, so
            // the session stays long-trip whatever the reset did.
            if (type.IsFlag(BookingFragmentByTrip.BackWithDoneStatus))
            {
                SessionStore.ActiveBooked.ResetWhenFinishBooking();
            }
            else if (SessionStore.ActiveBooked.BookTripType == Shared.Connect.Constant.BookTripType.LongTrip)
            {
                SessionStore.ActiveBooked.ResetBookingTaxi();
                SessionStore.ActiveBooked.BookTripType = Shared.Connect.Constant.BookTripType.LongTrip;
            }
            else
            {
                SessionStore.ActiveBooked.ResetBookingTaxi();
            }
            
            // Booked history is deleted on every call, before either exit below.
            BookedHistoryDao.DeleteAll();
            // Only a dashboard theme combined with the BackToDashboard flag leaves through the
            // dashboard. Every other case re-enters ShowBookingFragment with the same type as its
            // state.
            if (AppThemeConfigUtils.IsDashboard && type.IsFlag(BookingFragmentByTrip.BackToDashboard))
            {
                BookingUtils.OnBackButtonPressedToDashboard(SessionStore.ActiveBooked);
                return;
            }
            ShowBookingFragment(new BookingFragmentParam(type));
        }

        /// <summary>
        /// Expression-bodied, so each read of the property creates a new button.
        /// </summary>
        public override View BookingNowButton => new BookingNowButtonG7();
    }
}
