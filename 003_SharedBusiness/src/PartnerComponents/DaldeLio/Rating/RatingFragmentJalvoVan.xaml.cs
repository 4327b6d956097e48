/*
 * Builds the rating view and passes the caller's rating parameters to the view model held in its
 * binding context.
 */
using Shared.Business.Components.Home.Rating;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.DaldeLio.Rating
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingFragmentJalvoVan
    {
        public RatingFragmentJalvoVan(RatingParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the view has loaded before its binding context is
            // read.
            BindingContext.CastObject<RatingFragmentJalvoVanViewModel>().UpdateParam(param);
        }
    }
}
