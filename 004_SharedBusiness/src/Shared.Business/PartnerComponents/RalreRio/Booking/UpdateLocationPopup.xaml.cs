/*
 * Code-behind for a popup whose view model shows an image until the AnimationFailure command runs,
 * which hides it. The constructor loads the compiled XAML and reads its BindingContext as that
 * view model.
 */
using Shared.Core.Behavior;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateLocationPopup
    {
        public UpdateLocationPopup()
        {
            InitializeComponent();

            var viewModel = BindingContext.CastObject<NotUpdateLocationPopupViewModel>();
        }
    }

    public class NotUpdateLocationPopupViewModel : ViewModel
    {
        public DelegateCommand AnimationFailure { get; set; }

        private bool _isImageVisible;

        public bool IsImageVisible
        {
            get => _isImageVisible;
            set => SetProperty(ref _isImageVisible, value);
        }

        public NotUpdateLocationPopupViewModel()
        {
            // The image starts visible and is hidden only when AnimationFailure fires.
            IsImageVisible = true;

            AnimationFailure = new DelegateCommand(Image_OnFailure, 500);
        }

        /// <summary>
        /// Setting the flag through SetProperty lets bound views hide the image.
        /// </summary>
        void Image_OnFailure() => IsImageVisible = false;
    }
}
