/*
 * Builds the home booking page and its view model. The page lays out a header, a drawer and a step
 * area whose content follows the view model's CurrentView, which ShowView sets.
 * NavigationNextPage.Current builds the NextFragment from this view model, and the NextFragment
 * chooses the booking and confirm steps. Header and drawer controls bind to the view model's
 * commands, and Book now records a valid destination before going back to the booking step.
 * Between OnAppearing and OnDisappearing the page listens for requests to show a step after a
 * trip, and hardware Back asks the view model first.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CalviRio
{
    /// <summary>The home page's state: its header, drawer, and the booking step on view.</summary>
    public class BookingPageOfG7ViewModel : BaseViewModel, IPageViewModel
    {
        private View _currentView;
        private bool _isDrawerOpen;

        public BookingPageOfG7ViewModel()
        {
            // The page's constructor calls ShowBookingFragment on NextFragment right after
            // building its layout, so NextFragment must be set here.
            NextFragment = NavigationNextPage.Current.GetBookNextFragment(this);
            MenuCommand = new DelegateCommand(() => IsDrawerOpen = !IsDrawerOpen);
            // The bool from OnBackPressed is dropped, so this header icon has no effect away from
            // the confirm step; the hardware button instead falls back to the system.
            BackCommand = new DelegateCommand(() => OnBackPressed(), 500);
            BookNowCommand = new DelegateCommand(BookNow, 500);
            // The drawer closes first, then the item's own action runs.
            DrawerItemTappedCommand = new DelegateCommand<NavigationItem<string>>(item => { IsDrawerOpen = false; item.ItemClick(); });
            // Three fixed entries: the first two open pages through NavigationNextPage.Current,
            // and the third loads the member card before opening its page.
            DrawerItems = new[]
            {
                new NavigationItem<string> { DrawerIcon = "\uf2bd", DrawerName = Strings.AccountDetail, ItemClick = () => NavigationNextPage.Current.ShowAccountDetailPage() },
                new NavigationItem<string> { DrawerIcon = "\uf044", DrawerName = Shared.Core.Resources.Strings.UserEditInfo, ItemClick = () => NavigationNextPage.Current.ShowAccountEditPage() },
                new NavigationItem<string> { DrawerIcon = "\uf2c2", DrawerName = Strings.MemberCard, ItemClick = ShowMemberCard }
            };
        }

        public HeaderViewModel Header { get; } = new HeaderViewModel();
        public NextFragment NextFragment { get; }
        /// <summary>
        /// The private setter leaves ShowView as the only way to change the step; each change
        /// raises PropertyChanged, so the page's step area swaps to the new view.
        /// </summary>
        public View CurrentView { get => _currentView; private set => SetProperty(ref _currentView, value); }
        public bool IsDrawerOpen { get => _isDrawerOpen; set => SetProperty(ref _isDrawerOpen, value); }
        public NavigationItem<string>[] DrawerItems { get; }
        public DelegateCommand MenuCommand { get; }
        public DelegateCommand BackCommand { get; }
        public DelegateCommand BookNowCommand { get; }
        public DelegateCommand<NavigationItem<string>> DrawerItemTappedCommand { get; }

        public void ShowView(View view) => CurrentView = view;

        /// <summary>Back on the confirm step returns to booking; elsewhere Back is the system's.</summary>
        public bool OnBackPressed()
        {
            // Only when the current step is a ConfirmFragmentG7V3 does NextFragment get to handle
            // Back, using the active booking and that step's Param; any other step returns false
            // without calling it, which leaves Back to the caller.
            return CurrentView is ConfirmFragmentG7V3 confirm && NextFragment.OnBackPressedConfirmFragment(SessionStore.ActiveBooked, confirm.Param);
        }

        /// <summary>Book now records the destination and moves on from the booking step.</summary>
        private void BookNow()
        {
            // Only a destination that passes IsValidDstAddress is added to the booking history;
            // the booking step is shown either way, with no trip.
            if (SessionStore.ActiveBooked.IsValidDstAddress()) BookedHistoryDao.Insert(SessionStore.ActiveBooked.DstAddress);
            NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.None));
        }

        private void ShowMemberCard()
        {
            // GetMemberCard reports through a callback. The response's status, message and linked
            // card are copied into a MemberCardParam, and the partner's member-card page is then
            // pushed.
            MemberCardUtils.GetMemberCard(response => PageMap.Next(NavigationNextPage.Current.GetMemberCardPage(new MemberCardParam
            {
                Status = response.Status,
                Message = response.Message,
                AssociateCard = response.AssociateCard
            })));
        }
    }

    /// <summary>The home booking page: a header, the drawer, and the area where the booking steps show.</summary>
    public class BookingPageOfG7 : LfContentPage
    {
        /// <summary>
        /// Created with the page, and every binding path below resolves against it.
        /// </summary>
        private readonly BookingPageOfG7ViewModel _viewModel = new BookingPageOfG7ViewModel();

        public BookingPageOfG7()
        {
            // BindingContext is set before the bindings below, which are path strings into the
            // view model; for example, Header.IsVisible reaches the HeaderViewModel's IsVisible.
            BindingContext = _viewModel;
            Title = Strings.Home;

            var menu = new JIcon { TextIcon = "\uf0c9", FontSize = 24 };
            menu.SetBinding(JIcon.CommandProperty, nameof(BookingPageOfG7ViewModel.MenuCommand));
            var back = new JIcon { TextIcon = "\uf060", FontSize = 24 };
            back.SetBinding(JIcon.CommandProperty, nameof(BookingPageOfG7ViewModel.BackCommand));
            // The back icon and the whole header bind to separate Header flags, so the back icon
            // can be hidden alone or with the rest of the header.
            back.SetBinding(IsVisibleProperty, "Header.IsVisibleIcon");
            var header = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 8, Children = { menu, back } };
            header.SetBinding(IsVisibleProperty, "Header.IsVisible");

            var drawer = new StackLayout { Padding = 8 };
            drawer.SetBinding(IsVisibleProperty, nameof(BookingPageOfG7ViewModel.IsDrawerOpen));
            // RowTemplate.IconText builds each drawer row from the item's DrawerIcon and
            // DrawerName and ties the row to DrawerItemTappedCommand, with this page passed in.
            // The items source is the fixed array, set once rather than bound.
            BindableLayout.SetItemTemplate(drawer, RowTemplate.IconText(this, nameof(BookingPageOfG7ViewModel.DrawerItemTappedCommand), nameof(NavigationItem<string>.DrawerIcon), nameof(NavigationItem<string>.DrawerName)));
            BindableLayout.SetItemsSource(drawer, _viewModel.DrawerItems);

            var step = new ContentView();
            // The step area follows CurrentView, so whatever ShowView receives replaces the
            // visible step.
            step.SetBinding(ContentView.ContentProperty, nameof(BookingPageOfG7ViewModel.CurrentView));
            Content = new StackLayout { Children = { header, drawer, step } };

            // The first step, with no trip (BookingFragmentByTrip.None), is shown once the layout
            // and bindings exist.
            _viewModel.NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.None));
        }

        /// <summary>While on screen, the page takes the steps' requests to go on to booking, with the header that a rating hid.</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The page subscribes as itself and only while on screen, so a page covered by a
            // pushed page ignores these messages; the sender must be the Application.
            MessagingCenter.Subscribe<Application, BookingFragmentByTrip>(this, BookingUtils.ShowBookingFragmentOfTripMessage, (app, type) =>
            {
                _viewModel.Header.SetShowHeader();
                _viewModel.NextFragment.ShowBookingFragmentOfTrip(type);
            });
        }

        protected override void OnDisappearing()
        {
            // Pairs with the Subscribe in OnAppearing, so the handler runs only while this page is
            // on screen.
            MessagingCenter.Unsubscribe<Application, BookingFragmentByTrip>(this, BookingUtils.ShowBookingFragmentOfTripMessage);
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Short-circuit: when the view model handles Back (confirm step back to booking), the
            // base is not called and the page stays; otherwise the base decides.
            return _viewModel.OnBackPressed() || base.OnBackButtonPressed();
        }
    }
}
