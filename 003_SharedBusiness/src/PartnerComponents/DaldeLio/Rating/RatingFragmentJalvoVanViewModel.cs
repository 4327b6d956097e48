/*
 * A single-choice variant of the rating view model. Choosing a listed reason deactivates every
 * other one and unchecks Other. Choosing Other deactivates all listed reasons. The comment sent
 * with the rating is kept only while Other is checked. When parameters arrive, the driver's name
 * and picture are also copied into a separate bindable Property object.
 */
using System.Linq;
using Shared.Business.Components.Home.Rating;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.DaldeLio.Rating
{
    public class RatingDriverProperty : BaseViewModel
    {
        private string _driverName;
        private string _linkAvatar;

        public string DriverName { get => _driverName; set => SetProperty(ref _driverName, value); }
        public string LinkAvatar { get => _linkAvatar; set => SetProperty(ref _linkAvatar, value); }
    }

    public class OtherReasonViewModel : BaseViewModel
    {
        private bool _isChecked;

        public bool IsChecked { get => _isChecked; set => SetProperty(ref _isChecked, value); }
        public DelegateCommand Command { get; set; }
    }

    /// <summary>One reason at a time: a listed one, or Other with the rider's own comment.</summary>
    public class RatingFragmentJalvoVanViewModel : RatingMainGridG7ViewModel
    {
        public RatingFragmentJalvoVanViewModel()
        {
            SelectReasonCommand = new DelegateCommand<RatingItemViewModel>(SelectReason, 500);
            // Other goes through the same SelectReason, with null, and that null is what marks
            // Other as chosen.
            OtherReason.Command = new DelegateCommand(() => SelectReason(null), 500);
        }

        public RatingDriverProperty Property { get; } = new RatingDriverProperty();
        public OtherReasonViewModel OtherReason { get; } = new OtherReasonViewModel();
        public DelegateCommand<RatingItemViewModel> SelectReasonCommand { get; }

        /// <summary>The comment box shows only with Other, and so does its comment.</summary>
        protected override string Comment => OtherReason.IsChecked ? RateInfo : null;

        public override void UpdateParam(RatingParam param)
        {
            // The base runs first so Param and the base driver fields are set, then the same
            // values are copied into Property.
            base.UpdateParam(param);
            Property.DriverName = param.DriverName;
            Property.LinkAvatar = param.DriverImage;
        }

        /// <summary>Picks <paramref name="reason"/>, or Other when it is null, and clears the rest.</summary>
        private void SelectReason(RatingItemViewModel reason)
        {
            // IsActive is assigned, not toggled, so tapping the active reason again keeps it
            // active; a null DataSet, before reasons load, counts as empty. Example: with reasons
            // A (active) and B, choosing B gives A false, B true and Other unchecked.
            foreach (var item in DataSet ?? Enumerable.Empty<RatingItemViewModel>()) item.IsActive = item == reason;
            OtherReason.IsChecked = reason == null;
        }
    }
}
