// Stand-in for Syncfusion.SfListView.XForms: one item view from ItemTemplate per ItemsSource item,
// each with the item as its binding context, kept in step with the source collection.
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum Orientation { Vertical, Horizontal }

    public enum AutoFitMode { None, Height, DynamicHeight }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), propertyChanged: (b, o, n) => BindableLayout.SetItemsSource(((SfListView)b)._items, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), propertyChanged: (b, o, n) => BindableLayout.SetItemTemplate(((SfListView)b)._items, (DataTemplate)n));
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(Orientation), typeof(SfListView), Orientation.Vertical, propertyChanged: (b, o, n) => ((SfListView)b)._items.Orientation = (Orientation)n == Orientation.Horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical);
        public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true);
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness));
        public static readonly BindableProperty AutoFitModeProperty = BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);
        /// <summary>
        /// TapCommand is only stored here: tapping an item never runs it, unlike Syncfusion's
        /// SfListView.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SfListView));

        /// <summary>
        /// A plain StackLayout with no ScrollView holds the items, so nothing scrolls. ItemSpacing,
        /// AutoFitMode, IsScrollBarVisible and IsScrollingEnabled have no effect.
        /// </summary>
        private readonly StackLayout _items = new StackLayout();

        public SfListView()
        {
            Content = _items;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public bool IsScrollBarVisible { get => (bool)GetValue(IsScrollBarVisibleProperty); set => SetValue(IsScrollBarVisibleProperty, value); }
        public Thickness ItemSpacing { get => (Thickness)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
        public AutoFitMode AutoFitMode { get => (AutoFitMode)GetValue(AutoFitModeProperty); set => SetValue(AutoFitModeProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public bool IsScrollingEnabled { get; set; }
        public Color SelectionBackgroundColor { get; set; }
    }
}
