/*
 * Grid that exposes its BindingContext as a ViewModel and forwards a view's new width and height
 * to that view model.
 */
using System;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public partial class MainGrid : Grid
    {
        public int ControllerId { get; set; }

        public ViewModel ViewModel
        {
            get => this.BindingContext as ViewModel;
            set => this.BindingContext = value;
        }

        protected void OnSizeChanged(object sender, EventArgs e)
        {
            // Senders that do not cast to View are ignored, and nothing happens while no ViewModel
            // is bound.
            var view = sender.CastObject<View>();
            if (view == null)
            {
                return;
            }

            this.ViewModel?.OnSizeChanged(view.Width, view.Height);
        }
    }
}
