// Stand-in for Xamarin.Forms: view animations finish at once with their end values.
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Easing
    {
        public static readonly Easing Linear = new Easing();
        public static readonly Easing SinIn = new Easing();
        public static readonly Easing SinOut = new Easing();
    }

    public static class ViewExtensions
    {
        public static Task<bool> LayoutTo(this VisualElement view, Rectangle bounds, uint length = 250, Easing easing = null)
        {
            view.SetBounds(bounds);
            return Task.FromResult(false);
        }
    }
}
