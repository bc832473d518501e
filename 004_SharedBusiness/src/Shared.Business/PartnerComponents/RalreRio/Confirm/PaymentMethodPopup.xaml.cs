/*
 * Shows a bottom popup listing payment-method items as a single-choice list. Show builds the page,
 * copies the title and background-close setting from a RadioListParams, and binds a
 * PopupListViewModel given the same DataSource. When ItemTappedExecute runs, it marks the chosen
 * item checked, dismisses the popup and then reports the choice through ItemClick.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Popups;
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PaymentMethodPopup : BottomPopupPage
	{
		
		public PaymentMethodPopup()
		{
			InitializeComponent();
		}
       
        public static void Show<T>(RadioListParams<T> param)
		{
			var p = new PaymentMethodPopup
			{
				Title = param.Title,
				CloseWhenBackgroundIsClicked = param.CloseWhenBackgroundIsClicked
			};

			var vm = new PopupListViewModel<T>();
            vm.UpdateParam(param);
			
			p.BindingContext = vm;
			LfPopupPage.ShowAsync(p);
		}
	}

	public class PopupListViewModel<T> : BindableLayoutViewModel<PaymentMethodItem<T>>
	{
		RadioListParams<T> Params { get; set; }
	
		public void UpdateParam(RadioListParams<T> param)
		{
			this.Params = param;
			this.DataSet = param.DataSource;
		}

        public async override void ItemTappedExecute(PaymentMethodItem<T> t)
        {
			foreach(var i in DataSet)
            {
				// Selection is matched by Key, not by reference: tapping an item with Key 2 checks
				// every item whose Key is 2 and unchecks all others.
				i.Checked = (i.Key == t.Key);
            }
			await LfPopupPage.DismissAsync();

			// The callback runs only after dismissal has been awaited; a null Params or ItemClick
			// skips it silently.
			Params?.ItemClick?.Invoke(t);
		}
    }


	public class PaymentMethodItem<T>
    {
        public T Model { get; set; }
        public int Key { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Checked { get; set; }
        public string Icon { get; set; }
    }

    public class PaymentMethodItem : PaymentMethodItem<int> { }


    public class RadioListParams<T>
    {
        public string Title { get; set; }
        public ObservableCollection<PaymentMethodItem<T>> DataSource { get; set; }
        public Action<PaymentMethodItem<T>> ItemClick { get; set; }
        /// <summary>
        /// Defaults to true, so tapping outside closes the popup unless the caller turns this off.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;
    }
    public class RadioListParams : RadioListParams<int> { }

}
