// Stand-in for Syncfusion.SfRating.XForms: a row of rating items whose value raises ValueChanged.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public class ValueEventArgs : EventArgs
    {
        public double Value { get; set; }
    }

    public class SfRatingSettings : BindableObject
    {
        public Color RatedFill { get; set; }
        public Color UnRatedFill { get; set; }
        public Color RatedStroke { get; set; }
        public Color UnRatedStroke { get; set; }
    }

    /// <summary>One star: both of its views stay in the tree, and the one that matches the value shows.</summary>
    public class SfRatingItem : ContentView
    {
        public static readonly BindableProperty SelectedViewProperty = BindableProperty.Create(nameof(SelectedView), typeof(View), typeof(SfRatingItem), propertyChanged: (b, o, n) => ((SfRatingItem)b).Swap((View)o, (View)n));
        public static readonly BindableProperty UnSelectedViewProperty = BindableProperty.Create(nameof(UnSelectedView), typeof(View), typeof(SfRatingItem), propertyChanged: (b, o, n) => ((SfRatingItem)b).Swap((View)o, (View)n));

        private readonly Grid _grid = new Grid();

        public SfRatingItem()
        {
            Content = _grid;
        }

        public View SelectedView { get => (View)GetValue(SelectedViewProperty); set => SetValue(SelectedViewProperty, value); }
        public View UnSelectedView { get => (View)GetValue(UnSelectedViewProperty); set => SetValue(UnSelectedViewProperty, value); }

        internal void SetSelected(bool selected)
        {
            if (SelectedView != null) SelectedView.IsVisible = selected;
            if (UnSelectedView != null) UnSelectedView.IsVisible = !selected;
        }

        private void Swap(View old, View view)
        {
            if (old != null) _grid.Children.Remove(old);
            if (view != null) _grid.Children.Add(view);
        }
    }

    public class SfRating : ContentView
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRating), 0d, BindingMode.TwoWay);
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(nameof(Items), typeof(ObservableCollection<SfRatingItem>), typeof(SfRating), propertyChanged: (b, o, n) => ((SfRating)b).ShowItems());

        private readonly StackLayout _row = new StackLayout { Orientation = StackOrientation.Horizontal };

        public SfRating()
        {
            Content = _row;
        }

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public ObservableCollection<SfRatingItem> Items { get => (ObservableCollection<SfRatingItem>)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }
        /// <summary>
        /// ItemCount, ItemSpacing, ItemSize, EnableCustomView and RatingSettings are unused. Only
        /// the Items collection is shown and nothing appears while it is null, unlike Syncfusion's
        /// SfRating, which draws ItemCount items itself.
        /// </summary>
        public int ItemCount { get; set; }
        public double ItemSpacing { get; set; }
        public double ItemSize { get; set; }
        public bool EnableCustomView { get; set; }
        public SfRatingSettings RatingSettings { get; set; }

        public event EventHandler<ValueEventArgs> ValueChanged;

        private void ShowItems()
        {
            _row.Children.Clear();
            foreach (var item in Items ?? new ObservableCollection<SfRatingItem>()) _row.Children.Add(item);
            MarkItems();
        }

        private void MarkItems()
        {
            for (var i = 0; i < _row.Children.Count; i++) ((SfRatingItem)_row.Children[i]).SetSelected(i < Value);
        }

        /// <summary>ValueChanged follows the change event, so a two-way binding has the new value by then.</summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName != nameof(Value)) return;
            MarkItems();
            ValueChanged?.Invoke(this, new ValueEventArgs { Value = Value });
        }
    }
}
