using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>The view model of a page: its page calls the lifecycle methods as a phone would.</summary>
    public class ViewModel : BindableBase
    {
        private string _title;
        private bool _isBusy;

        public Guid Id { get; set; }

        public INavigation Navigation { get; set; }

        public bool IsAppear { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public virtual void OnCreateView()
        {
        }

        public virtual void OnAppearView()
        {
        }

        public virtual void OnAfterAppearing()
        {
        }

        public virtual void OnDisappearView()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnSleep()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void AfterNewNavigationPage()
        {
        }

        /// <summary>True when the view model handled the back button.</summary>
        public virtual bool OnBackButtonPressed()
        {
            return false;
        }

        public bool BackButtonPressed()
        {
            return OnBackButtonPressed();
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
        }

        public virtual void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
        {
        }

        public virtual void OnSizeChanged(double width, double height)
        {
            SizeChanged(width, height);
        }

        /// <summary>The view's new size, for a view model that places things after it (e.g. the map's padding).</summary>
        protected virtual void SizeChanged(double width, double height)
        {
        }

        public virtual bool IsDeveloper()
        {
            return false;
        }

        public virtual void DeveloperExecute()
        {
        }

        public bool IsNetConnected()
        {
            return Utils.IsNetConnected();
        }

        /// <summary>True when the phone is online; otherwise tells the user (network dialog) and answers false.</summary>
        protected bool IsShowConnectedNetwork()
        {
            if (IsNetConnected())
            {
                return true;
            }
            _ = Dialog.NetworkDialog.Show();
            return false;
        }

        protected Task PopAsync()
        {
            return Navigation?.PopAsync() ?? Task.CompletedTask;
        }
    }
}
