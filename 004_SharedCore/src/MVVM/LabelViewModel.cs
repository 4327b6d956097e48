/*
 * Bindable view models for small controls. A label carries text, a model value, visibility, colour
 * and an optional debounced tap command, and subclasses add an icon, entry state or combo data.
 * ListViewViewModel wires each row tap to its abstract ItemTappedExecute, with a 500 ms guard
 * against repeated taps.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>A label's text, the value behind it, its visibility and colour, and its tap.</summary>
    public class LabelViewModel<TText, TModel> : BaseViewModel
    {
        private TText _text;
        private TModel _model;
        /// <summary>
        /// Visible by default, unlike the other fields, which start at their type's default.
        /// </summary>
        private bool _isVisible = true;
        private Color _textColor;
        private DelegateCommand _command;

        public LabelViewModel()
        {
        }

        public LabelViewModel(Action tapped, long delay)
        {
            // With no tapped action, Command stays null and taps do nothing. The delay is the
            // minimum gap in milliseconds between runs, so 500 ignores a second tap made 300 ms
            // after the first.
            if (tapped != null) Command = new DelegateCommand(tapped, delay);
        }

        public TText Text { get => _text; set => SetProperty(ref _text, value); }
        public TModel Model { get => _model; set => SetProperty(ref _model, value); }
        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
        public Color TextColor { get => _textColor; set => SetProperty(ref _textColor, value); }
        public DelegateCommand Command { get => _command; set => SetProperty(ref _command, value); }
    }

    public class LabelViewModel : LabelViewModel<string, object>
    {
        public LabelViewModel()
        {
        }

        public LabelViewModel(Action tapped, long delay) : base(tapped, delay)
        {
        }
    }

    public class IconTextViewModel : LabelViewModel
    {
        private string _iconText;

        /// <summary>
        /// Fixed 500 ms gap between accepted taps.
        /// </summary>
        public IconTextViewModel(Action tapped) : base(tapped, 500)
        {
        }

        public string IconText { get => _iconText; set => SetProperty(ref _iconText, value); }
    }

    /// <summary>An input field: a label that also has a placeholder and can be in error or disabled.</summary>
    public class EntryViewModel : LabelViewModel
    {
        private string _placeholder;
        private bool _isError;
        /// <summary>
        /// Starts enabled, while IsError starts false.
        /// </summary>
        private bool _isEnable = true;

        public string Placeholder { get => _placeholder; set => SetProperty(ref _placeholder, value); }
        public bool IsError { get => _isError; set => SetProperty(ref _isError, value); }
        public bool IsEnable { get => _isEnable; set => SetProperty(ref _isEnable, value); }
    }

    public class ComboBoxViewModel<T> : EntryViewModel
    {
        private ObservableCollection<T> _dataSource;
        private T _selectedItem;

        public ObservableCollection<T> DataSource { get => _dataSource; set => SetProperty(ref _dataSource, value); }
        /// <summary>
        /// SelectedItem is kept apart from Text; setting one does not update the other.
        /// </summary>
        public T SelectedItem { get => _selectedItem; set => SetProperty(ref _selectedItem, value); }
    }

    /// <summary>A screen whose rows come from DataSet; a tapped row goes to ItemTappedExecute.</summary>
    public abstract class ListViewViewModel<T> : BaseViewModel
    {
        private ObservableCollection<T> _dataSet;

        protected ListViewViewModel()
        {
            // The delegate dispatches virtually when a row is tapped, not during construction, so
            // the subclass's override runs with its fields already set.
            ItemTappedCommand = new DelegateCommand<T>(ItemTappedExecute, 500);
        }

        public ObservableCollection<T> DataSet { get => _dataSet; set => SetProperty(ref _dataSet, value); }
        /// <summary>
        /// Created once in the constructor and never replaced, so it needs no change notification.
        /// </summary>
        public DelegateCommand<T> ItemTappedCommand { get; }

        public abstract void ItemTappedExecute(T t);
    }
}
