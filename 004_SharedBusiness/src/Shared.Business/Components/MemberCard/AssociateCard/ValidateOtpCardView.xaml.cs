/*
 * Builds the card view and passes its ValidateOtpCardParam to the ValidateOtpCardViewModel held in
 * its binding context.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValidateOtpCardView : Grid
    {
        public ValidateOtpCardView(
              ValidateOtpCardParam param
            )
        {
            InitializeComponent();

            // Reads the binding context only after InitializeComponent has loaded the XAML.
            var viewModel = BindingContext.CastObject<ValidateOtpCardViewModel>();
            viewModel.UpdateParam(param);
        }
    }
}
