/*
 * Builds the account edit page from its XAML, then gives the page's date picker to its bound
 * AccountEditViewModel.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEditPage
    {
        public AccountEditPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the named DatePicker field from the
            // XAML.
            ObjectExtender.CastObject<AccountEditViewModel>(BindingContext).UpdateParam(DatePicker);
        }
    }
}
