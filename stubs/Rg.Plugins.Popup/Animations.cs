// Stand-in for Rg.Plugins.Popup: popup animations; nothing is drawn, so they only keep their settings.
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    /// <summary>
    /// This interface is empty here, whereas Rg.Plugins.Popup's declares Preparing, Disposing,
    /// Appearing and Disappearing, which these animations lack.
    /// </summary>
    public interface IPopupAnimation
    {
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
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public class MoveAnimation : BaseAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Bottom;
        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Bottom;
        public bool HasBackgroundAnimation { get; set; } = true;
    }
}
