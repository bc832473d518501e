/*
 * Puts a notification tab view in as the page content and, when the view is created, marks the
 * page started and passes creation on to that content's view model.
 */
namespace Shared.Business.Components.Notify
{
    using Core.Extender;
    using Core.Resources;
    using Core.Widget;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyPage
    {
        public NotifyPage()
        {
            InitializeComponent();
            Content = new NotifyTabView(false);
        }

        public override void OnCreateView()
        {
            _isStart = true;
            Content.BindingContext.CastObject<NotifyTabViewViewModel>().OnCreateView();
        }
    }
}
