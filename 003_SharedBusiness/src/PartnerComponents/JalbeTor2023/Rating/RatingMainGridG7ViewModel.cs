/*
 * Defines the rating view model that several partners' rating screens share, together with its
 * item types. Reasons from the backend become RatingItemViewModel rows in DataSet. Tip amounts
 * from the rating config become TipItemViewModel buttons, and both those buttons and a typed
 * amount go through SetTip. LoadReasons and SendRating are async void command handlers that read
 * Rating, DataSet, Tip and Comment as they stand when run. UpdateParam must run before Send,
 * because the request takes TripId from Param.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Controller.Rating;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating
{
    /// <summary>
    /// WaitState marks a reasons request in flight; Done is the default value, 0.
    /// </summary>
    public enum LoadState
    {
        Done,
        WaitState
    }

    public class RatingItemViewModel : BaseViewModel
    {
        private bool _isActive;

        public int Id { get; set; }
        public string NameVi { get; set; }
        public bool IsActive { get => _isActive; set => SetProperty(ref _isActive, value); }
    }

    public class RatingStarViewModel : BaseViewModel
    {
        private bool _isReasonListShow;

        /// <summary>True once the chosen star has reasons to offer.</summary>
        public bool IsReasonListShow { get => _isReasonListShow; set => SetProperty(ref _isReasonListShow, value); }
    }

    /// <summary>
    /// No change notification: a tip button's amount and text are fixed when it is built.
    /// </summary>
    public class TipItemViewModel
    {
        public TipItemViewModel(int money, System.Action<TipItemViewModel> tapped)
        {
            Money = money;
            MoneyDisplay = Utils.FormatVndMoney(money);
            // Each button passes itself to the callback, so ChooseTip learns which amount was
            // tapped.
            TipItemTappedCommand = new DelegateCommand(() => tapped(this), 500);
        }

        public int Money { get; }
        public string MoneyDisplay { get; }
        public DelegateCommand TipItemTappedCommand { get; }
    }

    /// <summary>
    /// Rating a finished trip: a star change loads that star's reasons from the backend, reasons
    /// toggle, a comment and a tip may be added, and Send sends it all; then, as with Back, the
    /// home page goes on to booking as after a finished trip.
    /// </summary>
    public class RatingMainGridG7ViewModel : ListViewViewModel<RatingItemViewModel>
    {
        private double _rating;
        private LoadState _waitState;
        private string _rateInfo;
        private string _driverName;
        private string _driverImage;

        public RatingMainGridG7ViewModel()
        {
            // Tip amounts are read from the rating config once, at construction.
            var tips = ConfigParam.GetRatingConfig().TipItems;
            // The tip row shows only when the config lists at least one amount.
            IsTipShow = tips.Count > 0;
            TipItems = tips.Select(money => new TipItemViewModel(money, ChooseTip)).ToObservableCollection();
            // Typed text that does not parse as an int becomes 0, which SetTip treats as no tip.
            // For example, "abc" gives Tip 0 and clears the label, while "20000" gives Tip 20000.
            TipMoneyEntry = new LabelViewModel(() => LfPopupPage.ShowAsync(new InputPopup(Shared.Core.Resources.Strings.InputMoney, null, Keyboard.Numeric,
                text => SetTip(int.TryParse(text, out var money) ? money : 0))), 500);
            // RatingMainGridG7 fires this on each star value change, so every change reloads the
            // reasons for the new star.
            TappedCommand = new DelegateCommand(LoadReasons);
            // The popup opens with the current RateInfo, so an edit starts from what was typed
            // before.
            FeedbackCommand = new DelegateCommand(() => LfPopupPage.ShowAsync(new InputPopup(Shared.Core.Resources.Strings.RatingCommentPlaceholder, RateInfo, Keyboard.Text, text => RateInfo = text)), 500);
            SendRatingCommand = new DelegateCommand(SendRating, 500);
            // Back sends nothing but posts the same message as a successful send.
            BackCommand = new DelegateCommand(() => BookingUtils.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackWithDoneStatus), 500);
        }

        public double Rating { get => _rating; set => SetProperty(ref _rating, value); }
        public LoadState WaitState { get => _waitState; set => SetProperty(ref _waitState, value); }
        public string RateInfo { get => _rateInfo; set => SetProperty(ref _rateInfo, value); }
        public string DriverName { get => _driverName; set => SetProperty(ref _driverName, value); }
        public string DriverImage { get => _driverImage; set => SetProperty(ref _driverImage, value); }
        public RatingStarViewModel RatingStarViewModel { get; } = new RatingStarViewModel();
        public bool IsTipShow { get; }
        public ObservableCollection<TipItemViewModel> TipItems { get; }
        public LabelViewModel TipMoneyEntry { get; }
        /// <summary>
        /// Hidden until a send is refused because the tip is too high.
        /// </summary>
        public LabelViewModel ErrorMessage { get; } = new LabelViewModel { IsVisible = false };
        /// <summary>
        /// 0 means no tip; only SetTip changes it.
        /// </summary>
        public int Tip { get; private set; }
        public DelegateCommand TappedCommand { get; }
        public DelegateCommand FeedbackCommand { get; }
        public DelegateCommand SendRatingCommand { get; }
        public DelegateCommand BackCommand { get; }
        /// <summary>
        /// Null until UpdateParam runs; SendRating reads TripId from it.
        /// </summary>
        protected RatingParam Param { get; private set; }

        /// <summary>The comment that Send sends.</summary>
        protected virtual string Comment => RateInfo;

        public virtual void UpdateParam(RatingParam param)
        {
            Param = param;
            DriverName = param.DriverName;
            DriverImage = param.DriverImage;
        }

        public override void ItemTappedExecute(RatingItemViewModel t)
        {
            // Multi-choice: each tap flips one reason and leaves the others as they are.
            t.IsActive = !t.IsActive;
        }

        private void ChooseTip(TipItemViewModel tip) => SetTip(tip.Money);

        private void SetTip(int money)
        {
            Tip = money;
            // The label shows the formatted amount only for a positive tip; 0 or less clears it.
            TipMoneyEntry.Text = money > 0 ? Utils.FormatVndMoney(money) : null;
        }

        private async void LoadReasons()
        {
            // The list is hidden while loading, so the previous star's reasons do not show beside
            // the new star.
            WaitState = LoadState.WaitState;
            RatingStarViewModel.IsReasonListShow = false;
            // Rating is a double and the cast truncates, so a value of 3.5 asks for the reasons of
            // star 3.
            await new GetRatingReasonController()
                .OnSubscribe(new RatingReasonRequest { Star = (int)Rating })
                .OnError((code, response) => ShowError(response.GetErrorMessage(Strings.GetRatingReasonFail)))
                .OnComplete(reasons =>
                {
                    // DataSet is replaced as a whole, so reasons ticked for the previous star are
                    // dropped.
                    DataSet = reasons.Select(reason => new RatingItemViewModel { Id = reason.Id, NameVi = reason.NameVi }).ToObservableCollection();
                    // An empty reply keeps the list hidden.
                    RatingStarViewModel.IsReasonListShow = DataSet.Count > 0;
                });
            // Set back to Done once the awaited request returns.
            WaitState = LoadState.Done;
        }

        private async void SendRating()
        {
            // The tip is checked before anything is sent. With MaxTip 50000, a tip of 60000 shows
            // TipTooHigh and returns, while 50000 passes because the check is strictly greater; a
            // passing check also hides any earlier error.
            ErrorMessage.IsVisible = Tip > ConfigParam.GetRatingConfig().MaxTip;
            ErrorMessage.Text = ErrorMessage.IsVisible ? Strings.TipTooHigh : null;
            if (ErrorMessage.IsVisible) return;
            // The request carries only the active reasons' Ids (an empty list when no reasons were
            // loaded), the truncated star, the Comment that a subclass may narrow, and the session
            // user's phone, so SessionStore.User must be set.
            await new SendRatingController()
                .IsWaiting(true)
                .OnSubscribe(new SendRatingRequest
                {
                    TripId = Param.TripId,
                    Phone = SessionStore.User.Phone,
                    Star = (int)Rating,
                    ReasonIds = (DataSet ?? new ObservableCollection<RatingItemViewModel>()).Where(reason => reason.IsActive).Select(reason => reason.Id).ToList(),
                    Comment = Comment,
                    Tip = Tip
                })
                .OnError((code, response) => ShowError(response.GetErrorMessage(Strings.SendRatingFail)))
                .OnComplete(response => BookingUtils.ShowBookingFragmentOfTrip(BookingFragmentByTrip.BackWithDoneStatus));
        }

        /// <summary>
        /// Static because it needs no state; the dialog is not awaited.
        /// </summary>
        private static void ShowError(string message)
        {
            PairDialog.Get().SetMessage(message).SetAcceptLabel(Strings.BtnClose).ShowAsync();
        }
    }
}
