/*
 * Builds the member-card creation page and passes its parameter and date picker to the view model
 * held in its binding context.
 */
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    public partial class CreateMemberCardPage : LfContentPage
    {
        public CreateMemberCardPage(CreateMemberCardParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML-created DatePicker exists when passed on.
            this.BindingContext.CastObject<CreateMemberCardViewModel>().UpdateParam(param, this.DatePicker);
        }
    }
}
