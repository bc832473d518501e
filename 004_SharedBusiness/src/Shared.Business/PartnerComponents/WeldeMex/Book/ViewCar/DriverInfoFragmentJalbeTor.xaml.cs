/*
 * Reports the size of a resized view to the view model and offsets a location container from the
 * page top so it ends above that view, using the page height captured once when the fragment is
 * built.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;

namespace Shared.Business.PartnerComponents.WeldeMex.Book.ViewCar
{
    [XamlFilePath("PartnerComponents\\WeldeMex\\Book\\ViewCar\\DriverInfoFragmentJalbeTor.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoFragmentJalbeTor : MainGrid
    {
        private readonly double _heightPage;

        public DriverInfoFragmentJalbeTor()
        {
            InitializeComponent();
            _heightPage = SessionStore.Current.HeightPage;
        }

        void VisualElement_OnSizeChanged(object sender, System.EventArgs e)
        {
            var obj = sender.CastObject<View>();
            if (obj != null)
            {
                ViewModel.OnSizeChanged(obj.Width, obj.Height);
                // Top margin is page height minus view height minus 70, so with a page height of
                // 800 and a view height of 200 the container starts 530 down.
                ContainerLocation.Margin = new Thickness(0.0d, _heightPage - obj.Height - 70, 0.0d, 0.0d);
            }
        }
    }
}
