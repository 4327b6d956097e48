/*
 * Registers the GalteTix history tab's XAML for this type under its resource id and path; the
 * constructor loads that markup through InitializeComponent, which hands off to
 * __InitComponentRuntime.
 */
using Xamarin.Forms.Xaml;

[assembly: XamlResourceId("Shared.Business.PartnerComponents.GalteTix.History.HistoryTabViewGalteTix.xaml", "PartnerComponents/GalteTix/History/HistoryTabViewGalteTix.xaml", typeof(Shared.Business.PartnerComponents.GalteTix.History.HistoryTabViewGalteTix))]

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    public partial class HistoryTabViewGalteTix
    {
        public HistoryTabViewGalteTix()
        {
            InitializeComponent();
        }

        /// <summary>XamlC compiles the XAML into this; __InitComponentRuntime loads it at run time.</summary>
        private void InitializeComponent() => __InitComponentRuntime();
    }
}
