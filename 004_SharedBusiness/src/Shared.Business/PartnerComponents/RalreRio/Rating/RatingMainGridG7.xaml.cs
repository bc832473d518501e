/*
 * Gives the G7 rating grid, a compiled-XAML MainGrid, its parameterless constructor, which only
 * calls InitializeComponent; the content and any binding context come from that call.
 */
using Shared.Core.Widget;
using Shared.Core.Resources;
using System;
using Syncfusion.SfListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using main = Shared.Business.Components.Home.Main;
using rs = Shared.Business.Resources;
using rating = Syncfusion.SfRating.XForms;
using Shared.Core.Behavior;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using form = Shared.Business.Form;
using Syncfusion.XForms.Border;
using rating1 = Shared.Business.PartnerComponents.RalreRio.Rating;
using converter = Shared.Core.Converter;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingMainGridG7 : main.MainGrid
    {
        public RatingMainGridG7()
        {
            InitializeComponent();
        }
    }
}
