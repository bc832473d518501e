using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.Dialog
{
    /// <summary>A sheet at the bottom of the screen: a title over the view it is given.</summary>
    public class BottomDialog : AbstractPopup
    {
        private BottomDialog()
        {
            VerticalOptions = LayoutOptions.End;
            CloseWhenBackgroundIsClicked = true;
        }

        public static BottomDialog Get()
        {
            return new BottomDialog();
        }

        public override Task ShowView(View view)
        {
            return base.ShowView(new StackLayout { Spacing = 0, Children = { CreateContent(), view } });
        }
    }
}
