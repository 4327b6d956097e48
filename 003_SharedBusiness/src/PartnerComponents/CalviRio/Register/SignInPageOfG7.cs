/*
 * A sign-in form and its view model. The entries bind to Phone and Password, which is two-way by
 * default for Entry.Text. Sign in sends both through SignInController; on success it stores the
 * returned user in the session and shows the main booking page, and on failure it shows the
 * server's message, or a default one, in a dialog. Sign up opens the partner's sign-up page with
 * the phone typed so far, and that page just shows it.
 */
using Shared.Business.Components;
using Shared.Business.Components.Register;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Controller.Account;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    /// <summary>Phone and password; a signed-in customer goes on to the home booking page.</summary>
    public class SignInViewModel : BaseViewModel
    {
        private string _phone;
        private string _password;

        public SignInViewModel()
        {
            SignInCommand = new DelegateCommand(SignIn, 500);
            // Carries the phone as currently typed; it is null if nothing was ever typed.
            SignUpCommand = new DelegateCommand(() => PageMap.Next(NavigationNextPage.Current.GetSignUpPage(new RegisterParam { Phone = Phone })), 500);
        }

        public string Phone { get => _phone; set => SetProperty(ref _phone, value); }
        public string Password { get => _password; set => SetProperty(ref _password, value); }
        public DelegateCommand SignInCommand { get; }
        public DelegateCommand SignUpCommand { get; }

        private async void SignIn()
        {
            // Password is copied before the request, so the value sent and the value later stored
            // on the user are the same even if the field changes while waiting.
            var password = Password;
            await new SignInController()
                .IsWaiting(true)
                .OnSubscribe(new SignInRequest { Phone = Phone, Password = password })
                .OnError((code, response) => PairDialog.Get().SetMessage(response.GetErrorMessage(Strings.SignInFail)).SetAcceptLabel(Strings.BtnClose).ShowAsync())
                .OnComplete(user =>
                {
                    // The returned user gets the password before it becomes SessionStore.User, and
                    // the session is set before ShowMainBooking because pages such as the account
                    // page read SessionStore.User when built.
                    user.Password = password;
                    SessionStore.User = user;
                    NavigationNextPage.Current.ShowMainBooking();
                });
        }
    }

    public class SignInPageOfG7 : LfContentPage
    {
        public SignInPageOfG7(SignInParam param)
        {
            Title = Strings.SignIn;
            BindingContext = new SignInViewModel();
            var phone = new Entry { Placeholder = Shared.Core.Resources.Strings.PhoneNumber, Keyboard = Keyboard.Telephone };
            phone.SetBinding(Entry.TextProperty, nameof(SignInViewModel.Phone));
            var password = new Entry { IsPassword = true };
            password.SetBinding(Entry.TextProperty, nameof(SignInViewModel.Password));
            var signIn = new Button { Text = Strings.SignIn };
            signIn.SetBinding(Button.CommandProperty, nameof(SignInViewModel.SignInCommand));
            var signUp = new Button { Text = Strings.SignUp };
            signUp.SetBinding(Button.CommandProperty, nameof(SignInViewModel.SignUpCommand));
            Content = new StackLayout { Padding = 16, Children = { phone, password, signIn, signUp } };
        }
    }

    /// <summary>Sign-up, opened with the phone number typed so far.</summary>
    public class SignUpG7Page : LfContentPage
    {
        public SignUpG7Page(RegisterParam param)
        {
            Title = Strings.SignUp;
            // Only the phone is shown; the label is empty when Sign up was tapped before anything
            // was typed.
            Content = new Label { Text = param.Phone };
        }
    }
}
