using System;
using Shared.Business.Config;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>A view shown in the home page's step area.</summary>
    public class MainGrid : Grid
    {
        /// <summary>The template for the grid's list items: the item's text.</summary>
        public virtual DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, ".");
                return label;
            });
        }
    }

    /// <summary>A menu row: icon, name and what a tap does; rows with Enable false are not shown.</summary>
    public class NavigationItem<T>
    {
        public bool Enable { get; set; } = true;
        public string DrawerIcon { get; set; }
        public string DrawerName { get; set; }
        public Action ItemClick { get; set; }
    }

    public static class AppThemeConfigUtils
    {
        /// <summary>The partner's theme opens on a dashboard, with booking above it.</summary>
        public static bool IsDashboard => ConfigParam.Settings.Theme.IsDashboard;
    }
}
