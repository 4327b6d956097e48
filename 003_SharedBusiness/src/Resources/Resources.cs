/*
 * The business layer's resource constants: colours and font sizes, some of which forward to the
 * core layer's values; the English UI texts; the partner option flag; and the gateway URL
 * templates with a check for the test domain.
 */
using Xamarin.Forms;

namespace Shared.Business.Resources
{
    public static class Colors
    {
        /// <summary>
        /// A property rather than a field, so it reads the core Primary on each access and follows
        /// a partner Init that reassigns it, as DaldeLioResources does.
        /// </summary>
        public static Color Primary => Shared.Core.Resources.Colors.Primary;
        public static readonly Color TextColorDark = Color.FromHex("#212121");
        public static readonly Color TextColorGray = Color.FromHex("#757575");
        public static readonly Color ColorGray = Color.FromHex("#9E9E9E");
        public static readonly Color CGrayLight = Color.FromHex("#E0E0E0");
        public static readonly Color BgLight = Color.FromHex("#F5F5F5");
    }

    public static class FontDimen
    {
        /// <summary>
        /// As consts, the forwarded core values are fixed when this assembly is built.
        /// </summary>
        public const double SmallPlus = Shared.Core.Resources.FontDimen.SmallPlus;
        public const double Body = 15;
        public const double BodyPlus = 17;
        public const double Medium = Shared.Core.Resources.FontDimen.Medium;
    }

    public static class FontFamilyCore
    {
        public const string FontAwesome5ProLight = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight;
    }

    /// <summary>
    /// Constants only; pages also use same-named texts from Shared.Core.Resources.Strings, which is
    /// why they name that class in full.
    /// </summary>
    public static class Strings
    {
        public const string AppName = "City Ride";
        public const string RatingFragmentTopTitle = "Thank you for riding with";
        public const string RatingContentV2 = "What could be better?";
        public const string Other = "Other";
        public const string PleaseSpecifyReason2 = "Please tell us more";
        public const string BtnClose = "Close";
        public const string Rating = "Rate";
        public const string SignIn = "Sign in";
        public const string SignUp = "Sign up";
        public const string SignInFail = "Wrong phone number or password.";
        public const string Home = "Home";
        public const string BookingNow = "Book now";
        public const string Destination = "Where to?";
        public const string AccountDetail = "Account";
        public const string MemberCard = "Member card";
        public const string FullName = "Full name";
        public const string DateOfBirth = "Date of birth";
        public const string Email = "E-mail";
        public const string Address = "Address";
        public const string Male = "Male";
        public const string Female = "Female";
        public const string UpdateInfoFail = "Your information could not be saved.";
        public const string RefCodeSaved = "Referrer code saved";
        public const string RefCodeMissing = "No referrer code yet";
        public const string TipTooHigh = "This tip is larger than can be sent.";
        public const string SendRatingFail = "Your rating could not be sent.";
        public const string GetRatingReasonFail = "The reasons could not be loaded.";
        public const string NewPin = "New PIN";
        public const string ConfirmPin = "Confirm the new PIN";
        public const string PinNotMatch = "The two PINs differ.";
        public const string ChangePinFail = "The PIN could not be changed.";
        public const string Save = "Save";
        public const string Serial = "Serial";
        public const string CreateMemberCard = "Create a member card";
        public const string AssociateMemberCard = "Link a member card";
        public const string WalletRecharge = "Top up";
    }

    public class PartnerResourceOption
    {
        /// <summary>The app talks to the partner's gateway domain rather than a test domain.</summary>
        public bool IsBaGateWay { get; set; }
    }

    public static class ConfigSystem
    {
        /// <summary>The gateway's test domain, served on the test ports.</summary>
        public const string TestBaWayDomain = "test.fleet.example";
        /// <summary>{0} admin site, {1} card serial, {2} QR size.</summary>
        public const string CardQrcodeUrl = "{0}/card/qrcode?serial={1}&size={2}";
        /// <summary>{0} admin site.</summary>
        public const string WalletInfoUrl = "{0}/wallet/recharge";

        /// <summary>
        /// Plain string equality is ordinal and case-sensitive, so "TEST.fleet.example", or the
        /// domain with a port added, does not match.
        /// </summary>
        public static bool IsTestBaWayDomain(string domain) => domain == TestBaWayDomain;
    }
}
