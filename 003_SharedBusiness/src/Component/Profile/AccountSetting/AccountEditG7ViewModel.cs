/*
 * Extends the account edit with the customer's own referral code, the state of the referrer code
 * and a pull to reload. LoadUser fills these extra fields next to the base ones, both from the
 * base constructor and after a reload. Refresh signs in again with the stored phone and password,
 * stores the returned profile and feeds it back through LoadUser. Update errors land in a message
 * on the page instead of a dialog.
 */
using Shared.Business.PartnerComponents.RalreRio;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Component.Profile.AccountSetting
{
    /// <summary>
    /// The account edit of the G7 page: also the own referral code, the referrer code's state
    /// (locked codes lead to support), a pull to reload the profile, and the update message.
    /// </summary>
    public class AccountEditG7ViewModel : Components.Account.AccountEditViewModel
    {
        private string _myRefId;
        private string _updateUserInfoMessage;
        private bool _isRefreshing;

        public AccountEditG7ViewModel()
        {
            RefreshCommand = new DelegateCommand(Refresh);
        }

        public string MyRefId { get => _myRefId; set => SetProperty(ref _myRefId, value); }
        public string UpdateUserInfoMessage { get => _updateUserInfoMessage; set => SetProperty(ref _updateUserInfoMessage, value); }
        public bool IsRefreshing { get => _isRefreshing; set => SetProperty(ref _isRefreshing, value); }
        public DelegateCommand RefreshCommand { get; }
        /// <summary>
        /// Initialized before the base constructor runs, so it exists when that constructor's
        /// LoadUser call reaches the override below.
        /// </summary>
        public ReferenceCodeVm ReferenceCode { get; } = new ReferenceCodeVm();

        protected override void LoadUser(UserModel user)
        {
            base.LoadUser(user);
            MyRefId = user.RefId;
            ReferenceCode.IsVisibleLockButton = user.IsReferrerLocked;
            // Only a locked referrer gets a tap command, which leads to the call popup; an
            // unlocked one gets none.
            ReferenceCode.Command = user.IsReferrerLocked ? new DelegateCommand(PageMap.ShowCallPopup, 500) : null;
            ReferenceCode.Text = string.IsNullOrEmpty(user.ReferrerCode) ? Strings.RefCodeMissing : Strings.RefCodeSaved;
            ReferenceCode.TextColor = string.IsNullOrEmpty(user.ReferrerCode) ? Colors.ColorGray : Color.Green;
        }

        protected override void OnUpdateFailed(ErrorCode code, HttpResponseNoData response)
        {
            UpdateUserInfoMessage = response.GetErrorMessage(Strings.UpdateInfoFail);
        }

        private async void Refresh()
        {
            var user = SessionStore.User;
            await new SignInController()
                .OnSubscribe(new SignInRequest { Phone = user.Phone, Password = user.Password })
                .OnError((code, response) => UpdateUserInfoMessage = response.GetErrorMessage(Strings.UpdateInfoFail))
                .OnComplete(profile =>
                {
                    // The profile gets the stored password, since later calls such as the profile
                    // update and the PIN change send SessionStore.User.Password.
                    profile.Password = user.Password;
                    SessionStore.User = profile;
                    LoadUser(profile);
                });
            // Runs once the awaited call returns, so the pull indicator stops after the sign-in
            // call, whether OnComplete or OnError ran.
            IsRefreshing = false;
        }
    }
}
