// Stand-in for Syncfusion.SfComboBox.XForms: a combo box that holds its data source and keeps the
// selected item for its two-way binding; in a multi-select mode the selection is a collection of items.
using System.Collections;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public enum MultiSelectMode { None, Delimiter, Token }

    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay,
            coerceValue: (box, value) => ((SfComboBox)box).MultiSelectMode == MultiSelectMode.None || value == null || value is IList ? value : new ObservableCollection<object> { value });

        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string DisplayMemberPath { get; set; }
        public double TextSize { get; set; }
        public bool ShowClearButton { get; set; }
        public Color BorderColor { get; set; }
        public bool ShowBorder { get; set; }
        public Thickness ItemPadding { get; set; }
        public MultiSelectMode MultiSelectMode { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }
}
