using Shared.Connect.PartnerNetwork;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.BusyIndicator;

using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.HnSettings.Profile;
using Shared.Business.PartnerComponents.HnMain.Home;
using Shared.Connect.NotificationServices;

using Xamarin.CommunityToolkit.UI.Views;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Shared.Business.PartnerComponents.HnServices;
using Shared.Business.PartnerComponents.HnPayment;
using Shared.Business.PartnerComponents.HnAuthentication.Login;

using Shared.Connect.ContentServices;
using Shared.Connect.Models.EC2V0126;


namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragmentG7V3 : MainGrid
    {
    }
}
