using System.CodeDom.Compiler;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.History {



    [XamlFilePath("PartnerComponents\\GalteTix\\History\\HistoryTabViewGalteTix.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewGalteTix : Xamarin.Forms.Grid {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Shared.Core.Widget.WaitLayout WaitLayout;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __InitComponentRuntime() {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Shared.Business.PartnerComponents.GalteTix.History.HistoryTabViewGalteTix));
            WaitLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Shared.Core.Widget.WaitLayout>(this, "WaitLayout");
        }
    }
}
