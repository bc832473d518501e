using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Resources;
using Shared.Core.Utils.Other;
using Shared.Data.Entity;
using Shared.Data.ModelAction.Account;
using Shared.Connect.Service.Common.Api.Params.Store;
using Shared.Connect.Service.RatingStore;
using Shared.Connect.Service.RatingStore.Params;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Shared.Core.Extensions;
using Shared.Core.Resources.Messages;
using Shared.Core.Services.Navigators;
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
