/*
 * Builds a horizontally scrolling highlight strip by loading the XAML layout, then passing the
 * highlights, their group, a display cap and an optional next fragment to the bound view model.
 */
using FFImageLoading.Forms;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Home.Main;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;
using Label = Xamarin.Forms.Label;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class HorizontalScrollListView_SyveTo : StackLayout
   {
      public HorizontalScrollListView_SyveTo ( List<DashboardHighLight> list, HighlightGroup group, int maxDisplayItem, NextFragment nextFragment = null )
      {
         // The view model is read only after this call, so a BindingContext assigned by the XAML
         // is already in place.
         InitializeComponent();

         var viewModel = ObjectExtender.CastObject<HorizontalScrollListViewViewModel>( BindingContext );
         // When the caller omits nextFragment, null is passed on unchanged.
         viewModel.UpdateData( list, group, maxDisplayItem, nextFragment );
      }
   }
}
