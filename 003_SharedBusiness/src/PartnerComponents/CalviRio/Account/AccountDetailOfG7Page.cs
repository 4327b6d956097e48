/*
 * Shows the signed-in customer's name, phone, birthday, e-mail and address as plain labels, read
 * once from the session store when the page is built.
 */
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CalviRio.Account
{
    /// <summary>The signed-in customer's profile.</summary>
    public class AccountDetailOfG7Page : LfContentPage
    {
        public AccountDetailOfG7Page()
        {
            // SessionStore.User must be set before this page is built, since each label reads a
            // member of it; the labels are not bound, so later changes to the user do not show.
            var user = SessionStore.User;
            Title = Strings.AccountDetail;
            Content = new StackLayout
            {
                Padding = 16,
                Children =
                {
                    new Label { Text = user.Name },
                    new Label { Text = user.Phone },
                    new Label { Text = user.Birthday },
                    new Label { Text = user.Email },
                    new Label { Text = user.Address }
                }
            };
        }
    }
}
