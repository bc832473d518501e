/*
 * Shows a bottom popup listing radio options. Show builds the popup from the caller's parameters,
 * binds it to a PopupListViewModel loaded with those options, and displays it. A tap marks the
 * matching option as checked, closes the popup and then passes the tapped item to the caller's
 * ItemClick.
 */
using System;
using Shared.Core.Behavior;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadioListPopup : BottomPopupPage
    {
        public RadioListPopup()
        {
            InitializeComponent();
        }


        public static void Show<T>(RadioListParams<T> param)
        {
            RadioListPopup popup = new RadioListPopup
            {
                Title = param.Title,
                CloseWhenBackgroundIsClicked = param.CloseWhenBackgroundIsClicked,
            };
            
            //Binding collection
            PopupListViewModel<T> viewModel = new PopupListViewModel<T>();
            viewModel.UpdateParam(param);
            popup.BindingContext = viewModel;

            LfPopupPage.Show(popup);
        }
    }

    
    public class PopupListViewModel<T> : BindableLayoutViewModel<RadioListItem<T>>
    {
        private RadioListParams<T> Params { get; set; }

        public void UpdateParam(RadioListParams<T> param)
        {
            Params = param;
            // The options shown and updated on tap come from DataSource.
            DataSet = param.DataSource;
        }

        public override async void ItemTappedExecute(RadioListItem<T> t)
        {
            foreach (RadioListItem<T> dataSetItem in DataSet)
            {
                // Options are matched by Key, so every option sharing the tapped Key ends up
                // checked and all others are cleared.
                dataSetItem.Checked = dataSetItem.Key == t.Key;
            }

            // ItemClick runs only after the popup has finished closing; a null Params or ItemClick
            // skips the notification.
            await LfPopupPage.DismissAsync();
            Params?.ItemClick?.Invoke(t);
        }
    }
}
