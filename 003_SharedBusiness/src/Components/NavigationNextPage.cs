/*
 * Declares the seams a partner fills in. NavigationNextPage picks the sign-in, sign-up, home,
 * account, place and card pages through the static Current instance, which must be set before the
 * app starts navigating. NextFragment swaps the booking steps shown inside the home booking page.
 * The steps reach their host through IPageViewModel, which shows a step view and owns the header
 * whose visibility and back icon they toggle.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Register;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components
{
    /// <summary>The partner's choice of pages; DaldeLio's resources register theirs at start-up.</summary>
    public abstract class NavigationNextPage
    {
        /// <summary>
        /// Null until a partner assigns it; BaseApp's start reads it right after OnInitialized.
        /// </summary>
        public static NavigationNextPage Current { get; set; }

        public abstract NextFragment GetBookNextFragment(IPageViewModel pageViewModel);
        public abstract LfContentPage GetHomeBookingPage();
        public abstract void ShowMainBooking();
        public abstract void ShowAccountDetailPage();
        public abstract void ShowAccountEditPage();
        public abstract Page GetSignInPage(SignInParam param);
        public abstract void ShowHighlightLocationPage(HighlightLocationPageParams param);
        public abstract ContentPage GetMemberCardPage(MemberCardParam response);
        public abstract Page GetSignUpPage(RegisterParam registerParam);

        /// <summary>Shows the home booking page, as the new root when <paramref name="isRoot"/> is set.</summary>
        protected void ShowHomeBookingPage(bool isRoot)
        {
            // As root it replaces the whole navigation stack with a new one; otherwise the page is
            // pushed on top through PageMap. Each call builds a new page with GetHomeBookingPage.
            if (isRoot) Application.Current.MainPage = new NavigationPage(GetHomeBookingPage());
            else PageMap.Next(GetHomeBookingPage());
        }
    }

    /// <summary>The partner's booking steps inside the home booking page.</summary>
    public abstract class NextFragment
    {
        /// <summary>
        /// The host page given at construction; steps show their views and change the header
        /// through it.
        /// </summary>
        protected readonly IPageViewModel IPageViewModel;

        protected NextFragment(IPageViewModel pageViewModel)
        {
            IPageViewModel = pageViewModel;
        }

        protected abstract void ShowBookingConfirmFragment(BookingFragmentParam param);
        public abstract void ShowConfirmFragment(ConfirmFragmentParam param = null);
        public abstract void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null);
        public abstract void ShowBookingRating(RatingParam param);
        public abstract bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param);
        public abstract void ShowBookingFragment(BookingFragmentParam param);
        public abstract void ShowBookingFragmentOfTrip(BookingFragmentByTrip type);
        public abstract View BookingNowButton { get; }
    }

    /// <summary>The page that hosts the booking steps: its header and the step on view.</summary>
    public interface IPageViewModel
    {
        HeaderViewModel Header { get; }
        void ShowView(View view);
    }

    public class HeaderViewModel : BaseViewModel
    {
        /// <summary>
        /// The header starts shown and the back icon hidden.
        /// </summary>
        private bool _isVisible = true;
        private bool _isVisibleIcon;

        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
        /// <summary>The back icon, shown on the confirm step.</summary>
        public bool IsVisibleIcon { get => _isVisibleIcon; set => SetProperty(ref _isVisibleIcon, value); }

        public void SetHideHeader() => IsVisible = false;
        public void SetShowHeader() => IsVisible = true;
    }
}
