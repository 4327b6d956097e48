using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;

namespace Shared.Core.Template
{
    /// <summary>A combo box row: the item's Name.</summary>
    public class ComboboxDefaultDataTemplate : ContentView
    {
        public ComboboxDefaultDataTemplate()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, "Name");
            Content = label;
        }
    }

    /// <summary>The row of the item that is chosen: its Name in bold.</summary>
    public class ComboboxSpecificDataTemplate : ContentView
    {
        public ComboboxSpecificDataTemplate()
        {
            var label = new Label { FontAttributes = FontAttributes.Bold };
            label.SetBinding(Label.TextProperty, "Name");
            Content = label;
        }
    }

    /// <summary>The chosen item of a combo box gets SpecificDataTemplate, every other item DefaultTemplate.</summary>
    public class DataTemplateSelectorViewModel : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate SpecificDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return container is SfComboBox comboBox && Equals(comboBox.SelectedItem, item) ? SpecificDataTemplate : DefaultTemplate;
        }
    }
}
