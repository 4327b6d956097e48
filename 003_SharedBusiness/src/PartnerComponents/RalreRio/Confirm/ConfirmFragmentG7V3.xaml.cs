using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Shared.Business.Components.Home.Main;

using System.Collections.Concurrent;
using System.Security.Cryptography;

using Shared.Business.Components.Home.Confirm;


namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragmentG7V3 : MainGrid
    {
        public ConfirmFragmentG7V3(ConfirmFragmentParam param)
        {
            InitializeComponent();
            Param = param;
        }

        /// <summary>What the confirm step was opened with; Back hands it on.</summary>
        public ConfirmFragmentParam Param { get; }
    }
}
