/*
 * Shows the signed-in user's membership perks as a list and opens a perk's link in a web view when
 * it is tapped. The page hands its create-view call to its view model. The view model sends the
 * user's stored phone and password in a perk request and wraps each returned model in an item view
 * model. Each item keeps its model so the tap handler can read its URL.
 */
using System;
using System.Linq;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.DataSource.Extensions;
using Shared.Connect;
using Shared.Business.Resources;
using Shared.Business.Form;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembershipPerkPage : LfContentPage
    {
        public MembershipPerkPage()
        {
            InitializeComponent();
        }

        public override void OnCreateView()
        {
            // The cast expects Content's binding context to be a MembershipPerkPageViewModel, and
            // loading starts only from this call.
            Content.BindingContext.CastObject<MembershipPerkPageViewModel>().OnCreateView();
        }
    }

    public class MembershipPerkPageViewModel : WaitListViewViewModel<MembershipPerkItemViewModel>
    {
        public override void ItemTappedExecute(MembershipPerkItemViewModel t)
        {
            // The tapped perk's text becomes the header, shown under a fixed perk title.
            PageMap.ShowWebView(new WebViewPageParams
            {
                Title            = Strings.MembershipPerk,
                Header           = t.Text,
                WebUrl           = t.Model.Url,
            });
        }

        public override async void OnCreateView()
        {
            var request = new GetMembershipPerkRequest
            {
                PhoneNumber = SessionStore.User.Phone,
                Password    = SessionStore.User.Password,
            };
            // A response with null Data counts as an error and shows its message, while an empty
            // result sets no-result with an empty message.
            await new GetMembershipPerkController().OnSubscribe(request)
                .IsError(response => response.Data == null)
                .OnError((i, response) => SetError(response.Message))
                .OnNoResult(res => SetNoResult(""))
                .OnFinish(SetSuccess)
                .OnComplete(response =>
                {
                    // When Models is null, no list is set here.
                    if (response.Models == null)
                    {
                        return;
                    }
                    SetSuccess(response.Models.Select(model => new MembershipPerkItemViewModel(model)).ToObservableCollection());
                });
        }
    }

    public class MembershipPerkItemViewModel : IconTextViewModel<string, MembershipPerkItemModel>
    {
        public bool IsImage { get; set; }

        public MembershipPerkItemViewModel(MembershipPerkItemModel model) : base(null)
        {
            Model               = model;
            // The icon string also fills IconText, and IsImage tells the view whether that string
            // is an image path or plain text.
            IsImage             = Utils.IsValidImagePath(model.Icon);
            IconText            = model.Icon;
            Text                = model.Text;
        }
    }
}
