using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    /// <summary>
    /// Widget kiểm tra giao diện
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestWidgetPage : ContentPage
    {
        /// <summary>
        /// Khởi tạo đối tượng
        /// </summary>
        public TestWidgetPage()
        {
            InitializeComponent();
        }
    }

}
