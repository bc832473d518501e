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

    /// <summary>The default keyboard watcher: a desktop has no on-screen keyboard, so it never reports one.</summary>
    public class SoftKeyboard : ISoftKeyboard
    {
        public void Registry(Action<bool> onSoftKeyboard)
        {
        }
    }
}
