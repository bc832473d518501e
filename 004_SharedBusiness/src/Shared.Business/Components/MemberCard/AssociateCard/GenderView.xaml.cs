/*
 * Shows three gender choices in a modal and reports the one picked to a caller-supplied callback.
 * The constructor hands the GenderParam to the GenderViewModel that the XAML sets as
 * BindingContext. Each command passes its GenderType to Accept and then closes the navigation
 * modal. The button labels come from the core string resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenderView : Grid
    {
        public GenderView(GenderParam param)
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the BindingContext that this
            // line casts to GenderViewModel.
            BindingContext.CastObject<GenderViewModel>().GenderParam = param;
        }
    }
    
    public class GenderViewModel : Shared.Core.MVVM.ViewModel
    {
        public Command CommandMale { get; set; }
        public Command CommandFemale { get; set; }
        public Command CommandOther { get; set; }
        private string _male;
        private string _other;
        private string _female;
        public GenderParam GenderParam { get; set; }

        public string Male
        {
            get => _male;
            set => SetProperty(ref _male, value);
        }

        public string Female
        {
            get => _female;
            set => SetProperty(ref _female, value);
        }

        public string Other
        {
            get => _other;
            set => SetProperty(ref _other, value);
        }

        public GenderViewModel()
        {
            CommandMale = new Command(MaleExecute);
            CommandFemale = new Command(FemaleExecute);
            CommandOther = new Command(OtherExecute);
            Male = Core.Resources.Strings.Male;
            Female = Core.Resources.Strings.Female;
            Other = Core.Resources.Strings.Other;
        }

        public async void MaleExecute()
        {
            // Accept may be null, but GenderParam itself must be set, as the view's constructor
            // does, or this line throws. The callback runs before the modal is dismissed.
            GenderParam.Accept?.Invoke(Connect.Controller.Account.Model.GenderType.Male);
            await NavigationModal.DismissAsync();
        }

        public async void FemaleExecute()
        {
            GenderParam.Accept?.Invoke(Connect.Controller.Account.Model.GenderType.Female);
            await NavigationModal.DismissAsync();
        }
        
        public  async void OtherExecute()
        {
            GenderParam.Accept?.Invoke(Connect.Controller.Account.Model.GenderType.Other);
            await NavigationModal.DismissAsync();
        }
    }
    
    public class GenderParam: Shared.Core.MVVM.BindableBase
    {
        /// <summary>
        /// Receives the gender chosen in the view; if it is left null, choosing a gender only
        /// closes the modal.
        /// </summary>
        public System.Action<Connect.Controller.Account.Model.GenderType> Accept { get; set; }
    }
}
