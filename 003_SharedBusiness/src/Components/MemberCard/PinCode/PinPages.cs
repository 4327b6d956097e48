/*
 * Shows a card's payment PIN and lets the customer change it. ShowPinPage pushes ChangePinPageV3
 * with the card's serial and current PIN. The change page checks that both entries match, then
 * sends the session's phone and password with the old and new PIN. On success it pops itself and
 * calls back with the new PIN, which ShowPinPage shows and passes on to its own caller.
 */
using System;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Controller.Card;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public class ShowPinParam
    {
        public string Serial { get; set; }
        public string PinCode { get; set; }
        /// <summary>Gets the new PIN after a change.</summary>
        public Action<string> ChangePinCallback { get; set; }
    }

    /// <summary>The card's payment PIN, with a way to change it.</summary>
    public class ShowPinPage : LfContentPage
    {
        public ShowPinPage(ShowPinParam param)
        {
            Title = Shared.Core.Resources.Strings.PaymentPinInfo;
            var pin = new Label { Text = param.PinCode };
            var change = new Button
            {
                Text = Shared.Core.Resources.Strings.ChangePinTitle,
                Command = new Command(() => PageMap.Next(new ChangePinPageV3(new ChangePinParam
                {
                    Serial = param.Serial,
                    CurrentPin = param.PinCode,
                    Callback = newPin =>
                    {
                        // The page shows the new PIN and hands it on as the current one next time.
                        pin.Text = param.PinCode = newPin;
                        // Runs after the change page has popped, so the caller hears of the new
                        // PIN once this page is back on top.
                        param.ChangePinCallback?.Invoke(newPin);
                    }
                })))
            };
            Content = new StackLayout { Children = { new Label { Text = param.Serial }, pin, change } };
        }
    }

    public class ChangePinParam
    {
        public string Serial { get; set; }
        public string CurrentPin { get; set; }
        /// <summary>Gets the new PIN once the server has stored it.</summary>
        public Action<string> Callback { get; set; }
    }

    /// <summary>New PIN twice; the server stores it, then the page closes and hands the PIN on.</summary>
    public class ChangePinPageV3 : LfContentPage
    {
        private readonly ChangePinParam _param;
        /// <summary>
        /// Numeric keyboard and masked text; the only check on the text is the one in Save.
        /// </summary>
        private readonly Entry _newPin = new Entry { Placeholder = Strings.NewPin, IsPassword = true, Keyboard = Keyboard.Numeric };
        private readonly Entry _confirmPin = new Entry { Placeholder = Strings.ConfirmPin, IsPassword = true, Keyboard = Keyboard.Numeric };
        private readonly Label _error = new Label { TextColor = Color.Red };

        public ChangePinPageV3(ChangePinParam param)
        {
            _param = param;
            Title = Shared.Core.Resources.Strings.ChangePinTitle;
            Content = new StackLayout { Children = { _newPin, _confirmPin, _error, new Button { Text = Strings.Save, Command = new Command(Save) } } };
        }

        private async void Save()
        {
            // An empty PIN, or two entries that differ such as 1234 and 1243, shows the error and
            // sends nothing.
            if (string.IsNullOrEmpty(_newPin.Text) || _newPin.Text != _confirmPin.Text)
            {
                _error.Text = Strings.PinNotMatch;
                return;
            }
            // Taken before the await, so the PIN handed on is the one that was sent, even if the
            // entry changes in the meantime.
            var newPin = _newPin.Text;
            await new ChangePinController()
                .IsWaiting(true)
                .OnSubscribe(new ChangePinRequest
                {
                    Mobile = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Serial = _param.Serial,
                    CurrentPin = _param.CurrentPin,
                    NewPin = newPin
                })
                .OnError((code, response) => PairDialog.Get().SetMessage(response.GetErrorMessage(Strings.ChangePinFail)).SetAcceptLabel(Strings.BtnClose).ShowAsync())
                .OnComplete(async response =>
                {
                    // Popping first means the callback updates ShowPinPage while it is the page in
                    // view.
                    await Navigation.PopAsync();
                    _param.Callback?.Invoke(newPin);
                });
        }
    }
}
