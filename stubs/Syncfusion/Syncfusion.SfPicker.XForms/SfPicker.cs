// Stand-in for Syncfusion.SfPicker.XForms: a picker that opens as a dialog and reports its OK button.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfPicker.XForms
{
    public enum PickerMode { Default, Dialog }

    public class SfPicker : View
    {
        public static readonly BindableProperty ColumnHeaderHeightProperty = BindableProperty.Create("ColumnHeaderHeight", typeof(double), typeof(SfPicker), 0d);
        public static readonly BindableProperty PickerHeightProperty = BindableProperty.Create("PickerHeight", typeof(double), typeof(SfPicker), 0d);
        public static readonly BindableProperty PickerWidthProperty = BindableProperty.Create("PickerWidth", typeof(double), typeof(SfPicker), 0d);
        public static readonly BindableProperty PickerModeProperty = BindableProperty.Create("PickerMode", typeof(PickerMode), typeof(SfPicker), PickerMode.Default);
        public static readonly BindableProperty HeaderBackgroundColorProperty = BindableProperty.Create("HeaderBackgroundColor", typeof(Color), typeof(SfPicker), Color.Default);
        public static readonly BindableProperty SelectedItemTextColorProperty = BindableProperty.Create("SelectedItemTextColor", typeof(Color), typeof(SfPicker), Color.Default);
        public static readonly BindableProperty CancelButtonTextColorProperty = BindableProperty.Create("CancelButtonTextColor", typeof(Color), typeof(SfPicker), Color.Default);
        public static readonly BindableProperty OKButtonTextColorProperty = BindableProperty.Create("OKButtonTextColor", typeof(Color), typeof(SfPicker), Color.Default);
        /// <summary>
        /// IsOpen is only a flag here: setting it shows no dialog, unlike Syncfusion's SfPicker.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPicker), false);

        public double ColumnHeaderHeight { get => (double)GetValue(ColumnHeaderHeightProperty); set => SetValue(ColumnHeaderHeightProperty, value); }
        public double PickerHeight { get => (double)GetValue(PickerHeightProperty); set => SetValue(PickerHeightProperty, value); }
        public double PickerWidth { get => (double)GetValue(PickerWidthProperty); set => SetValue(PickerWidthProperty, value); }
        public PickerMode PickerMode { get => (PickerMode)GetValue(PickerModeProperty); set => SetValue(PickerModeProperty, value); }
        public Color HeaderBackgroundColor { get => (Color)GetValue(HeaderBackgroundColorProperty); set => SetValue(HeaderBackgroundColorProperty, value); }
        public Color SelectedItemTextColor { get => (Color)GetValue(SelectedItemTextColorProperty); set => SetValue(SelectedItemTextColorProperty, value); }
        public Color CancelButtonTextColor { get => (Color)GetValue(CancelButtonTextColorProperty); set => SetValue(CancelButtonTextColorProperty, value); }
        public Color OKButtonTextColor { get => (Color)GetValue(OKButtonTextColorProperty); set => SetValue(OKButtonTextColorProperty, value); }

        /// <summary>True while the dialog is on screen.</summary>
        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

        public event EventHandler OkButtonClicked;

        /// <summary>What a tap on the dialog's OK button does: report it and close the dialog.</summary>
        public void ClickOk()
        {
            // ClickOk stands in for a tap on the dialog's OK button, which this stub never draws.
            // The event is raised before IsOpen is cleared, so handlers still see the picker as
            // open.
            OkButtonClicked?.Invoke(this, EventArgs.Empty);
            IsOpen = false;
        }
    }
}
