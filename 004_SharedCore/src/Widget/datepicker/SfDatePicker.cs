using System;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;

namespace Shared.Core.Widget.datepicker
{
    public class BaseDatePicker : SfPicker
    {
        public static readonly BindableProperty FromYearProperty = BindableProperty.Create(nameof(FromYear), typeof(int), typeof(BaseDatePicker), 1900);
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(BaseDatePicker), DateTime.Today);

        /// <summary>The first year in the year column.</summary>
        public int FromYear { get => (int)GetValue(FromYearProperty); set => SetValue(FromYearProperty, value); }

        /// <summary>The date that the day, month and year columns show.</summary>
        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
    }

    public class SfDatePicker : BaseDatePicker
    {
    }
}
