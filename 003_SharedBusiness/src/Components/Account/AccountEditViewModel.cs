/*
 * Backs the profile edit page. The constructor fills the fields from the signed-in user, and the
 * date picker reads and writes the birth date as dd/MM/yyyy text. DoEditInfo validates, then sends
 * a new profile built from the fields with the session's phone and password, stores the saved
 * profile and pops the page. Failures go to the virtual OnUpdateFailed, and LoadUser is virtual
 * too, so subclasses can add fields and change how errors show.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Widget.datepicker;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// A gender choice; Id is the value stored as the user's Gender.
    /// </summary>
    public class GenderItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The fields of the account edit pages.</summary>
    public class AccountProperty : BaseViewModel
    {
        private string _imageUrl;

        public string ImageUrl { get => _imageUrl; set => SetProperty(ref _imageUrl, value); }
        public LabelViewModel PhoneNumber { get; } = new LabelViewModel();
        public EntryViewModel Name { get; } = new EntryViewModel { Placeholder = Strings.FullName };
        /// <summary>
        /// Ids 1 and 2 are the only choices; a user whose Gender matches neither starts with no
        /// selection and saves as 0.
        /// </summary>
        public ComboBoxViewModel<GenderItem> NameTypeComboBox { get; } = new ComboBoxViewModel<GenderItem>
        {
            DataSource = new ObservableCollection<GenderItem> { new GenderItem { Id = 1, Name = Strings.Male }, new GenderItem { Id = 2, Name = Strings.Female } }
        };
        public EntryViewModel DateOfBirth { get; } = new EntryViewModel { Placeholder = Strings.DateOfBirth };
        public EntryViewModel Email { get; } = new EntryViewModel { Placeholder = Strings.Email };
        public EntryViewModel Address { get; } = new EntryViewModel { Placeholder = Strings.Address };
        public EntryViewModel PresenterReference { get; } = new EntryViewModel();
    }

    /// <summary>
    /// Edits the signed-in customer's profile: the fields start from the profile, Update checks the
    /// fields that the page marks in error, sends the profile and closes the page once it is saved.
    /// </summary>
    public class AccountEditViewModel : BaseViewModel
    {
        /// <summary>
        /// Parsing and formatting both use the invariant culture, so the slash is written as a
        /// slash; for example 5 March 1990 reads and writes as 05/03/1990.
        /// </summary>
        public const string BirthdayFormat = "dd/MM/yyyy";

        public AccountEditViewModel()
        {
            DismissViewModel = new IconTextViewModel(Dismiss) { IconText = "\uf00d", Text = Strings.BtnClose };
            SelectAvatarImageCommand = new DelegateCommand(SelectAvatarImage, 500);
            DoEditInfoCommand = new DelegateCommand(DoEditInfo, 500);
            // A virtual call from the constructor: an override runs before the subclass's own
            // constructor body.
            LoadUser(SessionStore.User);
        }

        public AccountProperty Property { get; } = new AccountProperty();
        public IconTextViewModel DismissViewModel { get; }
        public DelegateCommand SelectAvatarImageCommand { get; }
        public DelegateCommand DoEditInfoCommand { get; }

        /// <summary>The birth-date row opens the picker at the current date; its OK writes the date.</summary>
        public void UpdateParam(SfDatePicker datePicker)
        {
            // Formats the picked date back into the field's text, which is what DoEditInfo sends
            // as the birthday.
            datePicker.OkButtonClicked += (sender, args) => Property.DateOfBirth.Text = datePicker.Date.ToString(BirthdayFormat, CultureInfo.InvariantCulture);
            Property.DateOfBirth.Command = new DelegateCommand(() =>
            {
                // The date is set before the picker opens so that it shows the field's date; empty
                // or unreadable text opens on today.
                datePicker.Date = ParseBirthday(Property.DateOfBirth.Text) ?? DateTime.Today;
                datePicker.IsOpen = true;
            }, 500);
        }

        protected virtual void LoadUser(UserModel user)
        {
            Property.ImageUrl = user.Avatar;
            Property.PhoneNumber.Text = user.Phone;
            Property.Name.Text = user.Name;
            // An unknown Gender leaves SelectedItem null rather than failing.
            Property.NameTypeComboBox.SelectedItem = Property.NameTypeComboBox.DataSource.FirstOrDefault(item => item.Id == user.Gender);
            Property.DateOfBirth.Text = user.Birthday;
            Property.Email.Text = user.Email;
            Property.Address.Text = user.Address;
            Property.PresenterReference.Text = user.ReferrerCode;
            // A referrer code is entered once.
            Property.PresenterReference.IsEnable = string.IsNullOrEmpty(user.ReferrerCode);
        }

        /// <summary>Marks each field in error: a name is needed, an e-mail must be well formed, a birth date must be past.</summary>
        private bool Validate()
        {
            Property.Name.IsError = string.IsNullOrWhiteSpace(Property.Name.Text);
            Property.Email.IsError = !string.IsNullOrWhiteSpace(Property.Email.Text) && !Regex.IsMatch(Property.Email.Text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
            // ParseBirthday gives null for text that does not parse, and a null compared with a
            // date is false, so only a readable future date is marked.
            Property.DateOfBirth.IsError = ParseBirthday(Property.DateOfBirth.Text) > DateTime.Today;
            // Each flag is set before this check, so every bad field shows its error at once.
            return !(Property.Name.IsError || Property.Email.IsError || Property.DateOfBirth.IsError);
        }

        private async void DoEditInfo()
        {
            if (!Validate()) return;
            var user = SessionStore.User;
            // The phone and password come from the session, not from the fields; Name is not null
            // here, since Validate stops blank or null names before this point.
            await new UpdateProfileController()
                .IsWaiting(true)
                .OnSubscribe(new UserModel
                {
                    Phone = user.Phone,
                    Password = user.Password,
                    Name = Property.Name.Text.Trim(),
                    Gender = Property.NameTypeComboBox.SelectedItem?.Id ?? 0,
                    Birthday = Property.DateOfBirth.Text,
                    Email = Property.Email.Text,
                    Address = Property.Address.Text,
                    ReferrerCode = Property.PresenterReference.Text
                })
                .OnError(OnUpdateFailed)
                .OnComplete(saved =>
                {
                    // The saved profile keeps the stored password before it replaces the session
                    // user; the page closes only after a save.
                    saved.Password = user.Password;
                    SessionStore.User = saved;
                    Dismiss();
                });
        }

        protected virtual void OnUpdateFailed(ErrorCode code, HttpResponseNoData response)
        {
            PairDialog.Get().SetMessage(response.GetErrorMessage(Strings.UpdateInfoFail)).SetAcceptLabel(Strings.BtnClose).ShowAsync();
        }

        private static DateTime? ParseBirthday(string text)
        {
            // Returns null for null, empty or any text not in the exact dd/MM/yyyy shape.
            return DateTime.TryParseExact(text, BirthdayFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
        }

        /// <summary>Picking a photo is the device's part; the picked file becomes the avatar.</summary>
        private async void SelectAvatarImage()
        {
            var photo = await MediaPicker.PickPhotoAsync();
            // When no photo comes back the avatar stays as it was; a picked photo shows from its
            // local file path.
            if (photo != null) Property.ImageUrl = photo.FullPath;
        }

        private void Dismiss()
        {
            // Pops the top page of the main page's navigation stack, so the edit page must have
            // been pushed there.
            Application.Current.MainPage.Navigation.PopAsync();
        }
    }
}
