/*
 * Drives the account edit pages through the test driver. Each test launches the app signed in with
 * a phone number and sets the account config's Temp value. It then taps "Edit account" and works
 * on the page's view model or its controls. With Default the page must save edited fields that
 * read back after reopening, and must mark invalid fields without changing the session user. With
 * ConfirmRef the G7 page must show ref-code texts, open a support dialog, show a refused update
 * and reload on refresh.
 */
using System;
using System.Linq;
using Shared.Business.Component.Profile.AccountSetting;
using Shared.Business.Components.Account;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.RalreRio;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Core.Dialog;
using Shared.Core.Widget.datepicker;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xunit;
using static DaldeLio.Tests.Driver;

namespace DaldeLio.Tests
{
    public class AccountEditTests
    {
        /// <summary>
        /// Temp is set after Launch and before the tap, so the edit page is opened under that
        /// config. In these tests Default leads to AccountEditPage and ConfirmRef to
        /// AccountEditPageG7, and the cast only happens once the top page has the requested type.
        /// </summary>
        private static T Open<T>(string phone, AccountConfigTemp temp) where T : Page
        {
            Launch(phone);
            ConfigParam.GetAccountConfig().Temp = temp;
            TapText(Top, "Edit account");
            Until(() => Top is T);
            return (T)Top;
        }

        [Fact]
        public void SharedPageSavesTheEditedProfileAtTheBackend()
        {
            var page = Open<AccountEditPage>("0901000003", AccountConfigTemp.Default);
            var account = (AccountEditViewModel)page.BindingContext;
            Assert.Equal("Chi Le", account.Property.Name.Text);
            Assert.Equal("0901000003", account.Property.PhoneNumber.Text);

            // Entries are addressed by index (0 name, 2 email, 3 address), so reordering the
            // page's entries breaks these lines.
            Type<Entry>(0, "Chi Le Thi");
            var gender = Find<SfComboBox>(page).Single();
            // The chosen item is taken from the combo's own DataSource, so it is the same object
            // the view model offered, not an equal copy.
            gender.SelectedItem = gender.DataSource.Cast<GenderItem>().First(item => item.Name == "Male");
            var picker = Find<SfDatePicker>(page).Single();
            // The field's command must open the picker; setting Date and calling ClickOk then
            // imitates the dialog's OK. That must end up as the "14/07/1995" text checked after
            // reopening.
            account.Property.DateOfBirth.Command.Execute(null);
            Assert.True(picker.IsOpen);
            picker.Date = new DateTime(1995, 7, 14);
            picker.ClickOk();
            Type<Entry>(2, "chi@example.com");
            Type<Entry>(3, "5 Hai Ba Trung");
            Tap(Find<View>(page).First(v => v is Shared.Core.Widget.IconTextButton b && b.Text == "Update"));
            // Leaving AccountEditPage marks the end of the update. The reopened page is compared
            // on all five values at once, with gender by Id, where 1 is the "Male" chosen above.
            Until(() => !(Top is AccountEditPage));

            var reopened = (AccountEditViewModel)Open<AccountEditPage>("0901000003", AccountConfigTemp.Default).BindingContext;
            Assert.Equal(("Chi Le Thi", 1, "14/07/1995", "chi@example.com", "5 Hai Ba Trung"),
                (reopened.Property.Name.Text, reopened.Property.NameTypeComboBox.SelectedItem.Id, reopened.Property.DateOfBirth.Text, reopened.Property.Email.Text, reopened.Property.Address.Text));
        }

        [Fact]
        public void FieldsInErrorAreMarkedAndNothingIsSent()
        {
            var page = Open<AccountEditPage>("0901000004", AccountConfigTemp.Default);
            var account = (AccountEditViewModel)page.BindingContext;
            // A blank name, a malformed email and a birth date two days ahead (written dd/MM/yyyy
            // like the field) must each fail validation.
            account.Property.Name.Text = " ";
            account.Property.Email.Text = "not-an-email";
            account.Property.DateOfBirth.Text = DateTime.Today.AddDays(2).ToString("dd/MM/yyyy");
            account.DoEditInfoCommand.Execute(null);
            Assert.Equal((true, true, true), (account.Property.Name.IsError, account.Property.Email.IsError, account.Property.DateOfBirth.IsError));
            // The page stays on top and the session user's name is unchanged, so nothing was sent
            // or stored.
            Assert.Same(page, Top);
            Assert.Equal("Dung Pham", SessionStore.User.Name);
        }

        [Fact]
        public void G7PageShowsTheRefCodesAndALockedReferrerLeadsToSupport()
        {
            var page = Open<AccountEditPageG7>("0901000002", AccountConfigTemp.ConfirmRef);
            var account = (AccountEditG7ViewModel)page.BindingContext;
            var texts = Texts(page).ToList();
            Assert.Contains("BI0002", texts);
            Assert.Contains("Locked", texts);
            Assert.Contains("Contact support", texts);
            var gender = Find<SfComboBox>(page).Single();
            var female = gender.DataSource.Cast<GenderItem>().First(item => item.Name == "Female");
            gender.SelectedItem = female;
            // Assert.Same shows that the combo's two-way binding hands the view model the exact
            // item object.
            Assert.Same(female, account.Property.NameTypeComboBox.SelectedItem);
            TapText(page, "Contact support");
            Until(() => Popup is PairDialog);
            Assert.Contains("Hotline: 1900 6868", Texts(Popup));
        }

        [Fact]
        public void G7PageShowsARefusedUpdateAndReloadsOnPull()
        {
            var page = Open<AccountEditPageG7>("0901000006", AccountConfigTemp.ConfirmRef);
            var account = (AccountEditG7ViewModel)page.BindingContext;
            Assert.DoesNotContain("Locked", Texts(page));
            // A changed stored password makes the update fail. The failure must surface as
            // UpdateUserInfoMessage while the page stays on top.
            SessionStore.User.Password = "changed-elsewhere";
            account.DoEditInfoCommand.Execute(null);
            Until(() => account.UpdateUserInfoMessage == "Wrong phone number or password.");
            Assert.Same(page, Top);

            // The password is restored first so the reload can succeed, and it must then overwrite
            // the unsaved typed name.
            SessionStore.User.Password = "123456";
            account.Property.Name.Text = "typed, not saved";
            account.IsRefreshing = true;
            account.RefreshCommand.Execute(null);
            Until(() => !account.IsRefreshing);
            Assert.Equal("Giang Do", account.Property.Name.Text);
        }
    }
}
