using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public partial class SearchAddressPage
    {
        private void SetBinding(BindableProperty targetProperty, string path)
        {
            base.SetBinding(targetProperty, new Binding(path));
        }

        /// <summary>An address found by the auto-complete search (BaAddress: Name, FormattedAddress).</summary>
        private sealed class AutoCompleteItemTemplate
        {
            public object[] parentValues;
            public SearchAddressPage root;

            public object LoadDataTemplate()
            {
                return root.CreateAddressItemView();
            }
        }

        /// <summary>The swipe action of a saved address: removes it (TapRemoveCommand).</summary>
        private sealed class PrioritySwipeTemplate
        {
            public object[] parentValues;
            public SearchAddressPage root;

            public object LoadDataTemplate()
            {
                return root.CreateRemoveSwipeView();
            }
        }

        /// <summary>A saved address (AddressHistoryViewModel: Icon, Text, AddressDisplay).</summary>
        private sealed class PriorityItemTemplate
        {
            public object[] parentValues;
            public SearchAddressPage root;

            public object LoadDataTemplate()
            {
                return root.LoadDataTemplate();
            }
        }
    }
}
