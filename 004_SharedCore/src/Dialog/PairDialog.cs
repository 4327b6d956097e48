/*
 * Builds a two-button confirmation popup through a fluent setter chain started by Get, e.g.
 * PairDialog.Get().SetMessage(m).SetAcceptLabel(l).SetAcceptAction(a).ShowAsync(). Each button
 * first awaits closing the popup, then invokes its callback with the dialog. WaitingPopup is a
 * separate busy indicator with no button, so only CloseAsync removes it.
 */
using System;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    /// <summary>A message with an accept and a cancel button; either closes the dialog, then runs its action.</summary>
    public class PairDialog : LfPopupPage
    {
        private readonly Label _message = new Label();
        private readonly Button _accept = new Button();
        /// <summary>
        /// Only cancel has a fixed label; the accept button stays blank until SetAcceptLabel is
        /// called.
        /// </summary>
        private readonly Button _cancel = new Button { Text = Strings.BtnCancel };
        private Action<PairDialog> _acceptAction;
        private Action<PairDialog> _cancelAction;

        private PairDialog()
        {
            // The actions are read when a button is tapped, not here, so setters called after
            // construction still take effect. An unset action makes the button just close the
            // dialog.
            _accept.Command = new Command(async () => { await CloseAsync(); _acceptAction?.Invoke(this); });
            _cancel.Command = new Command(async () => { await CloseAsync(); _cancelAction?.Invoke(this); });
            Content = new StackLayout
            {
                Padding = 16,
                Children = { _message, new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _cancel, _accept } } }
            };
        }

        public static PairDialog Get() => new PairDialog();

        public PairDialog SetMessage(string message)
        {
            _message.Text = message;
            return this;
        }

        public PairDialog SetAcceptLabel(string label)
        {
            _accept.Text = label;
            return this;
        }

        public PairDialog SetAcceptAction(Action<PairDialog> action)
        {
            _acceptAction = action;
            return this;
        }

        public PairDialog SetCancelAction(Action<PairDialog> action)
        {
            _cancelAction = action;
            return this;
        }

        /// <summary>
        /// Calls the inherited static ShowAsync(PopupPage) with this dialog, pushing it onto the
        /// popup stack.
        /// </summary>
        public System.Threading.Tasks.Task ShowAsync() => ShowAsync(this);
    }

    /// <summary>Shown while a server call that asked for it runs.</summary>
    public class WaitingPopup : LfPopupPage
    {
        public WaitingPopup()
        {
            Content = new StackLayout { Children = { new ActivityIndicator { IsRunning = true }, new Label { Text = Strings.Waiting } } };
        }
    }
}
