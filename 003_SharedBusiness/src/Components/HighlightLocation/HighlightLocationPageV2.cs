/*
 * Opens a page titled with the given title that shows the given address as plain text.
 */
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.HighlightLocation
{
    public class HighlightLocationPageParams
    {
        public string Title { get; set; }
        public string Address { get; set; }
    }

    /// <summary>Shows the place that it is given.</summary>
    public class HighlightLocationPageV2 : LfContentPage
    {
        /// <summary>
        /// The param must not be null; both its values go straight onto the page.
        /// </summary>
        public HighlightLocationPageV2(HighlightLocationPageParams param)
        {
            Title = param.Title;
            Content = new Label { Text = param.Address };
        }
    }
}
