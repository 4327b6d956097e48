/*
 * Shared look constants: brand colours set at run time, fixed font sizes, icon font references and
 * image file names.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    /// <summary>Brand colours; the partner's resources set them at start-up.</summary>
    public static class Colors
    {
        /// <summary>
        /// Read by converters such as SelectColorConverter at conversion time.
        /// </summary>
        public static Color Primary { get; set; }
        public static Color Second { get; set; }
    }

    public static class FontDimen
    {
        public const double Small = 12;
        public const double SmallPlus = 14;
        public const double Medium = 16;
        public const double MediumPlus = 18;
        public const double Large = 20;
    }

    public static class FontFamilyCore
    {
        /// <summary>
        /// The file name, then the face after '#', which is the form Xamarin.Forms accepts for a
        /// bundled font.
        /// </summary>
        public const string FontAwesome5Solid = "FontAwesome5Solid.otf#Regular";
        public const string FontAwesome5ProLight = "FontAwesome5ProLight.otf#Regular";
        public const string FontAwesome6Solid = "FontAwesome6Solid.otf#Regular";
        public const string FontAwesome6ProLight = "FontAwesome6ProLight.otf#Regular";
    }

    public static class Images
    {
        public const string IcUserMenu = "ic_user_menu.png";
    }
}
