using System;
using Shared.Core.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(SoftKeyboard))]

namespace Shared.Core.Dependency
{
    /// <summary>Tells when the on-screen keyboard shows or hides.</summary>
    public interface ISoftKeyboard
    {
        void Registry(Action<bool> onSoftKeyboard);
    }

    /// <summary>The default keyboard watcher: a desktop has no on-screen keyboard; a host or test may report one with Notify.</summary>
    public class SoftKeyboard : ISoftKeyboard
    {
        private Action<bool> _onSoftKeyboard;

        public bool IsVisible { get; private set; }

        public void Registry(Action<bool> onSoftKeyboard) => _onSoftKeyboard = onSoftKeyboard;

        public void Notify(bool isVisible)
        {
            IsVisible = isVisible;
            _onSoftKeyboard?.Invoke(isVisible);
        }
    }
}
