/*
 * Code-behind for a modal page that hands its parameters and the XAML map control to the view
 * model taken from the binding context, and fixes the view model's list to an 80-unit row and
 * height on resize.
 */
using System;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search.OnMap
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressOnMapModalV2 : LfModalPage
    {
	    private readonly SearchAddressOnMapModalV2ViewModel _viewModel;

		public SearchAddressOnMapModalV2(SearchAddressPageParams param)
		{
			InitializeComponent();

			_viewModel = BindingContext.CastObject<SearchAddressOnMapModalV2ViewModel>();
			
			// XMap exists only after InitializeComponent, so this call must come after it.
			_viewModel.UpdateParam(param, XMap);
		}

		private void VisualElement_OnSizeChanged(object sender, EventArgs e)
		{
			if (sender.CastObject<View>() == null)
			{
				return;
			}

			// The new size is not used; both values stay 80 on every resize.
			_viewModel.SfListView.ItemSize = 80;
			_viewModel.SfListView.HeightRequest = 80;
		}
    }
}
