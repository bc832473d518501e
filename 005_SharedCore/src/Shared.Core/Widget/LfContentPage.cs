/*
 * Forwards page and app lifecycle events to the ViewModel held in BindingContext. It also keeps
 * the ViewModel's IsAppear flag current on appear, disappear, sleep, resume and destroy. The
 * _isStart flag makes the first OnAppearing call OnCreateView and later ones call OnAppearView,
 * and OnAfterAppearing runs after either. Subclasses customize the page by overriding the virtual
 * hooks rather than the sealed OnAppearing and OnDisappearing.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
 
namespace Shared.Core.Widget
{
    public partial class LfContentPage : ContentPage , ILifecycleView, IOnCreateView, IOnAppearView, IOnDisappearView, IActivityResultAndroid, IPermissionsResultAndroid, IAppLifeCycle
    {
        /// <summary>
        /// Returns null when there is no binding context, but throws ArgumentException when the
        /// context is some other type.
        /// </summary>
        public ViewModel ViewModel
        {
            get
            {
                if (BindingContext is ViewModel viewModel) return viewModel;
                if (BindingContext != null)
                    throw new ArgumentException("View model không phải là Shared.Core.MVVM.ViewModel: " + BindingContext.GetType());
                return null;
            }
            set
            {BindingContext = value;}
        }

        protected LfContentPage()
        {
            // IsUseSafeArea is virtual and is called from the constructor, so an override runs
            // before the subclass constructor body and must not rely on fields set there.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), IsUseSafeArea());
            NavigationPage.SetBackButtonTitle(this,Strings.BackButtonTitle);
               
        }
        
        protected virtual bool IsUseSafeArea()
        {
            return true;
        }
 
        protected bool _isStart ;
        /// <summary>
        /// Also sets _isStart, so calling it directly stops the next OnAppearing from creating the
        /// view again.
        /// </summary>
        public virtual void OnCreateView()
        {
            _isStart = true;
            if(ViewModel != null)
            {
                // Id and Navigation are given to the ViewModel before its OnCreateView runs, so
                // they can be used there.
                ViewModel.Id = Id;
                ViewModel.Navigation = Navigation;
                ViewModel.OnCreateView();
            }

            // The developer toolbar item is added only when the ViewModel reports developer mode;
            // clicking it runs DeveloperExecute.
            if (!IsDeveloper()) return;
            var toolbarItem = new ToolbarItem
            {
                Text = "Developer",
                IconImageSource  = new FontImageSource(){Glyph = "\uF142",Color = Color.White,Size = 18,FontFamily = FontFamilyCore.FontAwesome5Solid},
                Order = ToolbarItemOrder.Primary,
                Priority = 0
            };
            toolbarItem.Clicked+=(sender,args)=>DeveloperExecute();
            ToolbarItems.Add(toolbarItem);
        }

        public virtual void OnAppearView()
        {
            ViewModel?.OnAppearView();
        }

        public virtual void OnDisappearView()
        {
            ViewModel?.OnDisappearView();
        }

        protected sealed override void OnAppearing()
        {
            base.OnAppearing();
            // IsAppear is set before the create or appear hooks, so the ViewModel already reads
            // true inside them.
            SetAppearView(true);
            if (!_isStart)
            {
                _isStart = true;
                OnCreateView();
            }
            else
            {
                OnAppearView();
            }
            OnAfterAppearing();

        }

        protected virtual void OnAfterAppearing()
        {
            ViewModel?.OnAfterAppearing();
        }

        protected sealed override void OnDisappearing()
        {
            base.OnDisappearing();
            SetAppearView(false);
            OnDisappearView();
        }

        protected override bool OnBackButtonPressed()
        {
            if (ViewModel == null) return base.OnBackButtonPressed();
            // A true result from the ViewModel marks the press as handled and skips the default
            // back handling.
            return ViewModel.BackButtonPressed() || base.OnBackButtonPressed();
        }
        
        public virtual void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            ViewModel?.OnActivityResult(requestCode,resultCode,data);
        }

        public void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults)
        {
            ViewModel?.OnPermissionsResult(requestCode,permissions,grantResults);
        }


        public void OnResume()
        {
            SetAppearView(true);
            ViewModel?.OnResume();
        }

        public void OnSleep()
        {
            SetAppearView(false);
            ViewModel?.OnSleep();
        }

        public void OnDestroy()
        {
            SetAppearView(false);
            ViewModel?.OnDestroy();
        }
        public virtual void AfterNewNavigationPage()
        {
            ViewModel?.AfterNewNavigationPage();
        }

        public virtual void DeveloperExecute()
        {
            ViewModel?.DeveloperExecute();
        }

        public virtual bool IsDeveloper()
        {
            return ViewModel != null && ViewModel.IsDeveloper();
        }

        protected void OnSizeChanged(object sender, EventArgs e)
        {
            // Returns quietly when the sender does not convert to a page.
            var page =  sender.CastObject<Page>();
            if(page == null) return;
            ViewModel?.OnSizeChanged(page.Width, page.Height);
            Logger.Debug("LfContentPage =>>" , $"Width = {page.Width} ; Height = {page.Height};");
        }

        /// <summary>
        /// Does nothing when there is no ViewModel, so each caller can use it without checking.
        /// </summary>
        private void SetAppearView(bool b)
        {
            if(ViewModel == null) return;
            ViewModel.IsAppear = b;
        }
    }
}
