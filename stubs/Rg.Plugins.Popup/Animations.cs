// Stand-in for Rg.Plugins.Popup: popup animations; nothing is drawn, so they only keep their settings.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupAnimation
    {
        Task Appearing(View content, PopupPage page);

        Task Disappearing(View content, PopupPage page);
    }
}

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace Rg.Plugins.Popup.Animations.Base
{
    public abstract class BaseAnimation : Contracts.IPopupAnimation
    {
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.Linear;
        public Easing EasingOut { get; set; } = Easing.Linear;

        public virtual Task Appearing(View content, PopupPage page) => Task.CompletedTask;

        public virtual Task Disappearing(View content, PopupPage page) => Task.CompletedTask;
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public class MoveAnimation : BaseAnimation
    {
        public MoveAnimation()
        {
        }

        public MoveAnimation(MoveAnimationOptions positionIn, MoveAnimationOptions positionOut)
        {
            PositionIn = positionIn;
            PositionOut = positionOut;
        }

        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Bottom;
        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Bottom;
        public bool HasBackgroundAnimation { get; set; } = true;
    }
}
