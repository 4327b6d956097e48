using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Utilities
{
    public static class Utils
    {
        /// <summary>Screen width in device-independent units; the platform head sets it at start-up.</summary>
        public static int DeviceWidth { get; set; }

        /// <summary>Formats a Unix time in milliseconds as a local date.</summary>
        public static string ConvertLongToDay(long unixMilliseconds, string format)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(unixMilliseconds).LocalDateTime.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>Dong amounts with dots between thousands: 1.250.000 đ.</summary>
        public static string FormatVndMoney(int money)
        {
            return money.ToString("#,##0", CultureInfo.InvariantCulture).Replace(',', '.') + " đ";
        }
    }

    public static class NavigationUtils
    {
        /// <summary>Pushes the page unless a page of the same type is already on top.</summary>
        public static Task NextOnly(Page page)
        {
            var navigation = Application.Current.MainPage.Navigation;
            var top = navigation.NavigationStack.LastOrDefault();
            return top?.GetType() == page.GetType() ? Task.CompletedTask : navigation.PushAsync(page);
        }
    }
}
