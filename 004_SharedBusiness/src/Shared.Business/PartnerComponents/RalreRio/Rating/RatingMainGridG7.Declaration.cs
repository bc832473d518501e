using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Resources;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Frame = Xamarin.Forms.Frame;
using Image = Xamarin.Forms.Image;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingMainGridG7 : Components.Home.Main.MainGrid
    {
    }
}
