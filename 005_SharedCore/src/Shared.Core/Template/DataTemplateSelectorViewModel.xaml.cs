/*
 * Defines two compiled-XAML ViewCell templates for combobox rows, plus a selector that chooses one
 * per item. Items implementing IDataTemplateSelector get SpecificDataTemplate while their
 * IsSelected is true; every other item gets DefaultTemplate.
 */
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Template
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ComboboxDefaultDataTemplate : ViewCell
    {
        public ComboboxDefaultDataTemplate()
        {
            InitializeComponent();
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ComboboxSpecificDataTemplate : ViewCell
    {
        public ComboboxSpecificDataTemplate()
        {
            InitializeComponent();
        }
    }

    public class DataTemplateSelectorViewModel : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }

        public DataTemplate SpecificDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Both template properties need to be assigned before the list renders, since an
            // unassigned one makes this return null for its case.
            if (item is IDataTemplateSelector itemSelect)
            {
                return itemSelect.IsSelected ? SpecificDataTemplate : DefaultTemplate;
            }
            return DefaultTemplate;
        }
    }
}
